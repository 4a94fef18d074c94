using UnityEngine;
using UnityEngine.UI;

public class EndScreenController : MonoBehaviour {

	public Text charA;
	public Text charB;
	public Text charC;
	public Text charD;
	public float therapyMultiplier;

	// Use this for initialization
	void Start () 
	{
		float charAText = GameController.instance.aHealth;
		if (charAText >= 1)
		{
			charA.text = "DECEASED";
		}
		else 
		{
			charA.text = charAText * therapyMultiplier + " years of therapy.";
		}

		float charBText = GameController.instance.bHealth;
		if (charBText >= 1)
		{
			charB.text = "DECEASED";
		}
		else 
		{
			charB.text = charBText * therapyMultiplier + " years of therapy.";
		}

		float charCText = GameController.instance.cHealth;
		if (charCText >= 1)
		{
			charC.text = "DECEASED";
		}
		else 
		{
			charC.text = charCText * therapyMultiplier + " years of therapy.";
		}
		
		float charDText = GameController.instance.dHealth;
		if (charDText >= 1)
		{
			charD.text = "DECEASED";
		}
		else 
		{
			charD.text = charDText * therapyMultiplier + " years of therapy.";
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
