/*
 * Fills four end-screen labels from the health values stored on GameController when the scene
 * starts. A health of 1 or more reads as deceased, and anything lower is scaled by
 * therapyMultiplier into a years-of-therapy line.
 */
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
		float charAHealth = GameController.instance.aHealth;
		if (charAHealth >= 1)
		{
			charA.text = "DECEASED";
		}
		else 
		{
			// A health of 0.4 with a multiplier of 10 gives "4 years of therapy."; the float is
			// joined with default formatting, so fractions show as decimals.
			charA.text = charAHealth * therapyMultiplier + " years of therapy.";
		}

		float charBHealth = GameController.instance.bHealth;
		if (charBHealth >= 1)
		{
			charB.text = "DECEASED";
		}
		else 
		{
			charB.text = charBHealth * therapyMultiplier + " years of therapy.";
		}

		float charCHealth = GameController.instance.cHealth;
		if (charCHealth >= 1)
		{
			charC.text = "DECEASED";
		}
		else 
		{
			charC.text = charCHealth * therapyMultiplier + " years of therapy.";
		}
		
		float charDHealth = GameController.instance.dHealth;
		if (charDHealth >= 1)
		{
			charD.text = "DECEASED";
		}
		else 
		{
			charD.text = charDHealth * therapyMultiplier + " years of therapy.";
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
