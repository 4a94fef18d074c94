/*
 * Represents one fixable spot that switches between off, active and solved visuals. Start collects
 * the SolvedItem children, copies their solutions into mySoloutions and hides them.
 * ActivateProblem shows the problem and enables its collider. GetSolved shows the matching child,
 * hides the item and turns off the worry node, and UnSolve reverses these steps. A problem counts
 * as solved only while beingSolvedBy is set.
 */
using UnityEngine;

public class Problem : MonoBehaviour {

	public string[] responses;
	[System.Serializable]
	public struct reasonsWhyItWontWork
	{
		public ProblemController.soloution item;
		public string reason;
	}

	public reasonsWhyItWontWork[] failReasons;
	public Node myWorryNode;
	public bool isActive;
	public bool isSolved
	{
		get
		{
			if (beingSolvedBy != null)
			{
				return true;
			}
			return false;
		}
	}
	public SolvedItem[] mySolvedItems;
	public PickupableObject beingSolvedBy;
	public ProblemController.soloution[] mySoloutions;
	public GameObject problemOff;
	public GameObject problemOn;
	public GameObject problemSolved;	

	// Use this for initialization
	void Start () 
	{
		mySolvedItems = gameObject.GetComponentsInChildren<SolvedItem>();
		// Built in the same order as mySolvedItems, so index i refers to the same child in both
		// arrays.
		ProblemController.soloution[] mySoloutionsBuild = new ProblemController.soloution[mySolvedItems.Length];
		for (int i = 0; i < mySoloutionsBuild.Length; i++)
		{
			mySoloutionsBuild[i] = mySolvedItems[i].mySoloution;
			mySolvedItems[i].gameObject.SetActive(false);

		}

		mySoloutions = mySoloutionsBuild;
		problemOff.SetActive(true);
		problemOn.SetActive(false);
		problemSolved.SetActive(false);

		// The collider stays off until ActivateProblem, so the mouse ray cannot hit an inactive
		// problem.
		collider.enabled = false;
	}

	public void UnSolve()
	{

		print ("unsolving");
		beingSolvedBy = null;
		for (int i = 0; i < mySolvedItems.Length; i ++)
		{
			mySolvedItems[i].gameObject.SetActive(false);

			if (myWorryNode != null)
			{
				// This check runs once per solved item, so with no SolvedItem children the worry
				// node is left unchanged.
				myWorryNode.isActive = true;
			}
			else 
			{
				Debug.LogWarning(name + " needs a worry node!!!!");
			}
		}

		problemSolved.SetActive(false);
		problemOn.SetActive(true);
		collider.enabled = true;
	}

	public void GetSolved (PickupableObject solveWith)
	{

		for (int i = 0; i < mySolvedItems.Length; i ++)
		{
			// If several children share the item's solution, each match repeats these steps;
			// non-matching children are hidden.
			if (mySolvedItems[i].mySoloution == solveWith.soloution)
			{
				print ("solving it with " + solveWith.soloution);
				mySolvedItems[i].gameObject.SetActive(true);
				beingSolvedBy = solveWith;
				beingSolvedBy.gameObject.SetActive(false);
				problemSolved.SetActive(true);
				problemOn.SetActive(false);

				if (myWorryNode != null)
				{
					myWorryNode.isActive = false;
				}
				else 
				{
					Debug.LogWarning(name + " needs a worry node!!!!");
				}
			}
			else
			{
				mySolvedItems[i].gameObject.SetActive(false);
			}
		}
	}

	public void ActivateProblem()
	{
		isActive = true;
		problemOff.SetActive(false);
		problemOn.SetActive(true);
		collider.enabled = true;

		if (myWorryNode != null)
		{
			myWorryNode.isActive = true;
		}
		else 
		{
			Debug.LogWarning(name + " needs a worry node!!!!");
		}
	}
}
