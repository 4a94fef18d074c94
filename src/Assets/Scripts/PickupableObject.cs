using UnityEngine;

public class PickupableObject : MonoBehaviour {

	public ProblemController.soloution soloution;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Objects that fall below y 0 are put back at 0 and stopped.
		if (transform.position.y < 0)
		{
			transform.position = new Vector3(transform.position.x, 0, transform.position.z);
			rigidbody.velocity = Vector3.zero;
		}
	}

	void OnMouseDown()
	{
		print ("PICKED UP");
		// Only one object is held at a time, so clicks while holding are ignored here.
		if (!ObjectHolder.instance.isHolding)
		{
			ObjectHolder.instance.PickMeUp(this);
		}
	}
}
