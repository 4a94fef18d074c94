/*
 * Animates this object's transform every frame from inspector settings, with rotation and movement
 * switched on separately. Each one either follows a sine or cosine of a phase that keeps growing,
 * or adds a fixed amount per second, and the result is written to the local Euler angles or the
 * local position. The computed values are kept in public fields between frames, so linear mode
 * carries on from the last value written, even one written by wave mode.
 */
using UnityEngine;

public class RotateScript : MonoBehaviour
{
    public float rotationSpeed = 1;
    public bool rotationOn = false;
    public bool rotationSin = false;
    /// <summary>
    /// Phase for wave mode, counted in half-turns: each unit added moves the cosine or sine
    /// argument by PI.
    /// </summary>
    private Vector3 currentRotationTheta;
    public Vector3 rotationTheta = Vector3.one;
    public Vector3 individualRotationMagnitudes = Vector3.one;
    public float overallRotationMagnitude = 1;
    /// <summary>
    /// Last angles written to the transform; linear mode adds to this each frame, so it is state as
    /// well as output.
    /// </summary>
    public Vector3 newRotation;

    public float movementSpeed = 1;
    public bool movementOn = false;
    public bool movementSin = false;
    public bool yPingPong = false;
    public Vector3 movementOffset = Vector3.zero;
    private Vector3 currentMovementTheta;
    public Vector3 movementTheta = Vector3.one;
    public Vector3 individualMovementMagnitudes = Vector3.one;
    public float overallMovementMagnitude = 1;
    public Vector3 newMovement;
    // Use this for initialization
    void Start ()
    {
	
	}

	// Update is called once per frame
	void Update ()
    {
        if (rotationOn)
        {
            DoRotation();
        }
        if (movementOn)
        {
            DoMovement();
        }
	}
    void DoRotation()
    {
        //Rotat with SIN
        if (rotationSin)
        {
            // The phase grows by rotationTheta times rotationSpeed each second; with x at 1 and
            // speed at 1, the x cosine completes a cycle every 2 seconds. The z term adds 1 before
            // multiplying by PI, which puts its cosine half a cycle behind the x term.
            currentRotationTheta += rotationTheta * Time.deltaTime * rotationSpeed;
            //Increment Each Rotation Theta
            newRotation = new Vector3(Mathf.Cos(currentRotationTheta.x * Mathf.PI) * individualRotationMagnitudes.x, Mathf.Sin(currentRotationTheta.y * Mathf.PI) * individualRotationMagnitudes.y, Mathf.Cos((currentRotationTheta.z + 1) * Mathf.PI) * individualRotationMagnitudes.z) * overallRotationMagnitude;
        }
        else
        {
            // In linear mode the magnitudes act as degrees per second. Each axis is wrapped only
            // when it goes above 360, and then by a single subtraction.
            newRotation.x += individualRotationMagnitudes.x * Time.deltaTime * rotationSpeed;
            if (newRotation.x > 360)
            {
                newRotation.x -= 360;
            }
            newRotation.y += individualRotationMagnitudes.y * Time.deltaTime * rotationSpeed;
            if (newRotation.y > 360)
            {
                newRotation.y -= 360;
            }
            newRotation.z += individualRotationMagnitudes.z * Time.deltaTime * rotationSpeed;
            if (newRotation.z > 360)
            {
                newRotation.z -= 360;
            }
        }
        //Assign Rotation
        transform.localEulerAngles = newRotation;
    }
    void DoMovement()
    {
        if (movementSin)
        {
            if (yPingPong)
            {
                currentMovementTheta += movementTheta * Time.deltaTime * movementSpeed;
                // The Abs covers the y term together with its offset, so with offset 0 and
                // magnitude 2 the height bounces between 0 and 2. Offsets are added before
                // overallMovementMagnitude is applied, so they are scaled by it too.
                newMovement = new Vector3(Mathf.Cos(currentMovementTheta.x * Mathf.PI) * individualMovementMagnitudes.x + movementOffset.x, Mathf.Abs(Mathf.Sin(currentMovementTheta.y * Mathf.PI) * individualMovementMagnitudes.y+movementOffset.y) , Mathf.Sin((currentMovementTheta.z+0.2f) * Mathf.PI) * individualMovementMagnitudes.z+movementOffset.z)*overallMovementMagnitude;
            }
            else
            {
                currentMovementTheta += movementTheta * Time.deltaTime * movementSpeed;
                newMovement = new Vector3(Mathf.Cos(currentMovementTheta.x * Mathf.PI) * individualMovementMagnitudes.x + movementOffset.x, Mathf.Sin(currentMovementTheta.y * Mathf.PI) * individualMovementMagnitudes.y+movementOffset.y, Mathf.Cos(currentMovementTheta.z * Mathf.PI) * individualMovementMagnitudes.z+movementOffset.z)*overallMovementMagnitude;
            }
        }
        else
        {
            // Linear movement advances by magnitude times movementTheta per second; movementSpeed
            // is not read here.
            newMovement.x += individualMovementMagnitudes.x * Time.deltaTime * movementTheta.x;
            if (newMovement.x > 360)
            {
                newMovement.x -= 360;
            }
            newMovement.y += individualMovementMagnitudes.y * Time.deltaTime * movementTheta.y;
            if (newMovement.y > 360)
            {
                newMovement.y -= 360;
            }
            newMovement.z += individualMovementMagnitudes.z * Time.deltaTime * movementTheta.z;
            if (newMovement.z > 360)
            {
                newMovement.z -= 360;
            }
        }
        //Assign Position
        transform.localPosition = newMovement;
    }
}
