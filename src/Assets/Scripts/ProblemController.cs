/*
 * Defines the item kinds and schedules the child Problems. Each is activated after
 * timeBetweenProblems, one at a time, and only while every earlier problem is solved or inactive.
 * Each frame it counts the solved problems. When all are solved, it ends the game through
 * GameController, passing the health of worriers 0 to 3.
 */
using UnityEngine;

public class ProblemController : MonoBehaviour {

	public enum soloution
	{
		umbrella,
		bowlingball,
		jackolanturn,
		sponge,
		hairdryer,
		coathanger,
		lamp,
		pineapple,
		steak,
		broom,
		cheese,
		chair,
		microwave,
		blanket,
		flowervase,
		poster,
		teddy,
		cushion,
		books
	}

	public float timeBetweenProblems;
	float clockBetweenProblems;
	public Problem[] problems;
	/// <summary>
	/// Index of the next problem to activate; once it reaches the array length, no more problems
	/// are scheduled.
	/// </summary>
	int upToProblem;

	// Use this for initialization
	void Start () 
	{
		clockBetweenProblems = timeBetweenProblems;
		problems = this.GetComponentsInChildren<Problem>();		
	}
	
	// Update is called once per frame
	void Update () 
	{
		MakeProblemsWorse();

		int solvedProblems = 0;
		for (int i = 0; i < problems.Length; i ++ )
		{
			if (problems[i].isSolved)
			{
				solvedProblems += 1;
			}
		}

		if (solvedProblems == problems.Length)
		{
			GameController.instance.EndGame(true, WorrierController.Instance.worriers[0].myWorrier.healthBar.currentHealth, WorrierController.Instance.worriers[1].myWorrier.healthBar.currentHealth, WorrierController.Instance.worriers[2].myWorrier.healthBar.currentHealth, WorrierController.Instance.worriers[3].myWorrier.healthBar.currentHealth);
		}
	}	

	void MakeProblemsWorse()
	{
		if (upToProblem >= problems.Length) 
		{
			return;
		}

		for (int i = 0; i < upToProblem; i ++)
		{
			if (problems[i].isActive && !problems[i].isSolved)
			{
				return;
			}
		}

		clockBetweenProblems -= Time.deltaTime;
		if (clockBetweenProblems <= 0)
		{
			clockBetweenProblems = timeBetweenProblems;
			
			problems[upToProblem].ActivateProblem();

			upToProblem ++;
		}
	}
}
