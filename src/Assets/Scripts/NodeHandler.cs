/*
 * Awake publishes this as the shared holder of the node lists and node radius.
 */
using UnityEngine;
using System.Collections.Generic;

public class NodeHandler : MonoBehaviour {

	public static NodeHandler Instance;
	public List<Node> movementNodes;
	public List<Node> targetNodes;
	public float nodeRadius;

	void Awake () 
	{
		Instance = this;
	}
}
