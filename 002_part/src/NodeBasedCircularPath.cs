using System;
using UnityEngine;

[Serializable]
public class NodeBasedCircularPath
{
	[SerializeField] private Vector3[] nodes;

	private int currentNodeIndex = 0;
	
	/// <summary>
	/// Moves on to the next node once the parent passes the end of the current segment, wrapping to
	/// node 0 after the last.
	/// </summary>
	public Vector3 CalcTargetPoint(Vector3 currentParentPosition)
	{
		int nodeCount = nodes.Length;
		// For node 0, the preceding segment is the closing one that starts at the last node.
		int lastNodeIndex = (currentNodeIndex == 0) ? nodeCount - 1 : currentNodeIndex - 1;

		if (HasSurpassedPathSegment(currentParentPosition, nodes[lastNodeIndex], nodes[currentNodeIndex]))
		{
			currentNodeIndex = (currentNodeIndex + 1) % nodeCount;
		}
		
		return nodes[currentNodeIndex];
	}

	public static bool HasSurpassedPathSegment(Vector3 testPosition, Vector3 segmentStart, Vector3 segmentEnd)
	{
		Vector3 pathSegment = segmentEnd - segmentStart;
		Vector3 testSegment = testPosition - segmentStart;
		if (Vector3.Dot(pathSegment, testSegment) < 0) 		   // If on the wrong side of the start node, return false
		{
			return false;
		}
		// A projection exactly as long as the segment counts as passed.
		if (Vector3.Project(testSegment, pathSegment).sqrMagnitude < pathSegment.sqrMagnitude)
		{
			return false;											// If on the correct side of the start node, return true if it is farther than the end node
		}

		return true;
	}
}
