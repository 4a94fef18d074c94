/*
 * Passes one worrier's name, health changes and speech to its health bar, name label and speech
 * bubble.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIWorrier : MonoBehaviour 
{
	public GUIHealthBar healthBar;
	public SpeechBubble speechBubble;
	public GUIName name;
	public bool activateSpeech = false;
	string currentWorryText;
	public bool onOff = true;

	public void NameMe(string newName)
	{
		name.leadText.text = newName;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void ActivateSpeech(string worryText)
	{
		activateSpeech = true;
		currentWorryText = worryText;
	}

	public void ReduceHealth(float reduceBy)
	{
		// The amount is added to currentHealth and the sum is clamped to 0..1, so adding 0.3 to
		// 0.9 gives 1.
		healthBar.currentHealth += reduceBy;
		healthBar.currentHealth = Mathf.Clamp(healthBar.currentHealth, 0 , 1);
	}

	public void SetHealth(float newHealth)
	{

		healthBar.currentHealth = Mathf.Clamp(newHealth, 0 , 1);
	}

	public void ActivateSpeechBubble(string newSpeech)
	{
		speechBubble.Appear(newSpeech);
	}

	public void DeActivateSpeechBubble()
	{
		speechBubble.Disappear();
	}
}
