/*
 * Holds a node and a search state, which starts as still looking.
 */
using UnityEngine;

public class NodePathway 
{
	public Node currentNode;
	public enum ReturnType {DeadEnd, StillLooking, FoundTarget};
	public ReturnType returnType = ReturnType.StillLooking;
}
