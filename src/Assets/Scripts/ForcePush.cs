/*
 * Pushes rigidbodies inside this trigger away from its centre with a fixed force of 90.
 */
using UnityEngine;


public class ForcePush : MonoBehaviour
{
    void OnTriggerStay(Collider col)
    {
        if (col.rigidbody != null)
        {
            col.rigidbody.AddForce(-Vector3.Normalize(transform.position - col.transform.position) * 90);
        }
    }
}
