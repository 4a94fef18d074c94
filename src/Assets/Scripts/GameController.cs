/*
 * Ends the game once every worrier is dead: Awake publishes the instance, CharacterDied checks
 * WorrierController's list, and EndGame stores four health values and shows the end screen.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController instance;
	public float aHealth;
	public float bHealth;
	public float cHealth;
	public float dHealth;
	public GameObject endScreen;

	void Awake () 
	{
		instance = this;
	}

	public void EndGame(bool won, float a, float b, float c, float d)
	{
		aHealth = a;
		bHealth = b;
		cHealth = c;
		dHealth = d;
		endScreen.SetActive(true);
	}

	public void CharacterDied(Worrier worrier)
	{
		Worrier[] worriers = WorrierController.Instance.worriers;
		for (int i = 0; i < worriers.Length; i ++)
		{
			if (!worriers[i].isDead)
			{
				return;
			}
		}
		// Reads indexes 0 to 3, so the list needs at least four worriers.
		EndGame(false, worriers[0].myWorrier.healthBar.currentHealth, worriers[1].myWorrier.healthBar.currentHealth, worriers[2].myWorrier.healthBar.currentHealth, worriers[3].myWorrier.healthBar.currentHealth);
	}
}
