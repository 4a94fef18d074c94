/*
 * Pans the camera across the ground plane from the input axes, keeping a clamped target point and
 * easing the transform toward it every frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	Vector3 targetPosition;

	public float cameraSpeed;
	public float cameraLerpSpeed;
	public Vector2 horizontalMinMax;
	public Vector2 verticalMinMax;
	
	// Update is called once per frame
	void Update () 
	{
		targetPosition -= new Vector3(Input.GetAxis("Horizontal") * cameraSpeed, 0, Input.GetAxis("Vertical") * cameraSpeed);

		// Clamping also resets the target's y to 0 each frame.
		targetPosition = new Vector3(Mathf.Clamp(targetPosition.x, horizontalMinMax.x, horizontalMinMax.y), 0, Mathf.Clamp(targetPosition.z, verticalMinMax.x, verticalMinMax.y));

		transform.position = Vector3.Lerp(transform.position, targetPosition, cameraLerpSpeed * Time.deltaTime);
	}
}
