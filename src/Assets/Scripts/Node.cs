using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Node : MonoBehaviour {

	public Node[] connectedNodes;
	public Node[] problemNodes;
	public bool isActive;
	public Problem myProblem;

	//Spreads out from here, in the same frame, until a path reaches the target
	public IEnumerator PathFind(Worrier worrier, Node target, Node from, List<Node> path)
	{
		if (this == target)
		{
			worrier.SetNewPath(path);
			yield break;
		}
		foreach (Node connectedNode in connectedNodes)
		{
			// Skipping the previous node and any node already on the path stops two-way links from
			// cycling.
			if (connectedNode != from && !path.Contains(connectedNode))
			{
				// Each branch copies the path so that sibling branches never share one list.
				List<Node> newPath = new List<Node>(path);
				newPath.Add(connectedNode);
				connectedNode.StartCoroutine(connectedNode.PathFind(worrier, target, this, newPath));
			}
		}
	}
}
