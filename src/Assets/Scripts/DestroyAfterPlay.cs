using UnityEngine;

public class DestroyAfterPlay : MonoBehaviour {

	public ParticleSystem myParts;

	// Use this for initialization
	void Start () 
	{
		myParts = gameObject.GetComponent<ParticleSystem>();
	}
	// Update is called once per frame
	void Update () 
	{
		// Removes the whole object once its particle system has stopped playing.
		if (!myParts.isPlaying)
		{
			Destroy(gameObject);
		}
	}
}
