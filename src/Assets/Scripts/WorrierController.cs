/*
 * Awake publishes this as the shared holder of the worriers and their movement and look settings.
 */
using UnityEngine;

public class WorrierController : MonoBehaviour {

	public static WorrierController Instance;
	public Worrier[] worriers;
	public float worrierMoveSpeed;
	public float worrierTurnSpeed;
	public float worrierLookSpeed;
	public float worrierLookTime;

	void Awake () 
	{
		Instance = this;
	}
}
