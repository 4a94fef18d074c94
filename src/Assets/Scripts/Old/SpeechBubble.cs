using UnityEngine;
using UnityEngine.UI;

public class SpeechBubble : MonoBehaviour {

	public Text speechText;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Appear(string speech)
	{
		speechText.text = speech;
		gameObject.SetActive(true);
	}

	public void Disappear()
	{
		gameObject.SetActive(false);
	}
}
