/*
 * Handles carrying one object with the mouse. Each frame it raycasts from the pointer, moves the
 * cursor and sets its hint from what the ray hits. Clicking the floor while holding drops the item
 * above the hit point. Clicking an active, unsolved Problem with a matching item passes the item
 * to GetSolved. Clicking a solved Problem with empty hands takes its item back. PickMeUp parents
 * the item here and skips click handling in the next Update.
 */
using UnityEngine;

public class ObjectHolder : MonoBehaviour {

	public bool isHolding
	{
		get
		{
			if (currentObject != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
	public Vector3 howFarAboveThingsDrop;
	PickupableObject currentObject;
	public Camera mainCam;
	bool wasPickedUpThisFrame = false;
	public PrettyCursorController myCursor;
	/// <summary>
	/// Set in Awake and used by PickupableObject to reach the holder; if several exist, the last to
	/// wake is kept.
	/// </summary>
	public static ObjectHolder instance;


	void Awake () 
	{
		Screen.showCursor = false;
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 mousePos = Vector3.zero;
		mousePos.x = Input.mousePosition.x;
		mousePos.y = Input.mousePosition.y;
		Ray mouseRay = mainCam.ScreenPointToRay(mousePos);
		RaycastHit hit;
		// The return value is ignored. On a miss, hit stays default and its collider is null, and
		// the checks below rely on that.
		Physics.Raycast(mouseRay,out hit);
		myCursor.transform.position = mousePos;

		if (wasPickedUpThisFrame)
		{
			wasPickedUpThisFrame = false;
			return;
		}

		if (hit.collider != null && hit.collider.tag == "Floor")
		{

			if (isHolding && hit.collider.GetComponent<PickupableObject>() == false)
			{
				myCursor.HoverNormal();
			}
			else if (hit.collider.GetComponent<PickupableObject>() && !isHolding)
			{
				myCursor.EmptyHover(hit.collider.gameObject.name);
			}
			else if (!isHolding)
			{
				myCursor.NullHover();
			}

			if (Input.GetMouseButtonDown(0) && isHolding)
			{
				print ("pressed at 1");
				currentObject.transform.parent = null;
				currentObject.transform.position = (hit.point + howFarAboveThingsDrop);

				currentObject = null;
				myCursor.Open();
			}
		}

		if (hit.collider != null && hit.collider.GetComponent<Problem>() != null)
		{
			Problem hitProblem = hit.collider.GetComponent<Problem>();
			if (hitProblem.isActive && !hitProblem.isSolved && isHolding)
			{
				for (int i = 0; i < hitProblem.mySoloutions.Length; i++)
				{
					if (hitProblem.mySoloutions[i] == currentObject.soloution)
					{
						myCursor.HoverGood();
						// Setting i to the length ends the loop once a matching solution is found.
						i = hitProblem.mySoloutions.Length;
					}
					else 
					{
						for (int j = 0; j < hitProblem.failReasons.Length; j++)
						{
							print ("comparing " + hitProblem.failReasons[j].item + " and " + currentObject.soloution);
							if (hitProblem.failReasons[j].item == currentObject.soloution)
							{
								myCursor.HoverFail(hitProblem.failReasons[j].reason);
							}
						}
					}
				}
			}
			else if (hitProblem.isActive && hitProblem.isSolved && !isHolding)
			{

				myCursor.EmptyHover(hitProblem.beingSolvedBy.gameObject.name);
			}

			if (Input.GetMouseButtonDown(0) && isHolding)
			{
				if (hitProblem.isSolved || !hitProblem.isActive)
				{
					return;
				}
				
				print ("pressed at 2");
				for (int i = 0; i < hitProblem.mySoloutions.Length; i++)
				{
					if (hitProblem.mySoloutions[i] == currentObject.soloution)
					{
						hitProblem.GetSolved(currentObject);
						myCursor.Open();
						currentObject = null;
						i = hitProblem.mySoloutions.Length;
					}
				}
			}
			else if (Input.GetMouseButtonDown(0) && !isHolding && hitProblem.isSolved)
			{
				print ("pressed at 1");
				PickMeUp(hitProblem.beingSolvedBy);
				hitProblem.UnSolve();
				// PickMeUp runs first so that currentObject is set. The item was hidden when it
				// solved the problem, so it is shown again here.
				currentObject.gameObject.SetActive(true);
			}
		}
	}

	public void PickMeUp(PickupableObject me)
	{
		myCursor.Close(me.gameObject.name);
		currentObject = me;
		currentObject.transform.parent = transform;
		currentObject.transform.localPosition = Vector3.zero;
		wasPickedUpThisFrame = true;
	}
}
