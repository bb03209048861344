/*
 * Computes a nav-mesh path to a building once, at construction. It keeps the path's length, its
 * corners for debug drawing and the first off-mesh link it crosses. FirstWallInPath maps that link
 * to its owning attackable element through the link's DragonOffMeshLink component.
 */
using UnityEngine;

public class PathToAttackableElement
{
	private OffMeshLink firstOffMeshLinkInPath;

	public PathToAttackableElement(NavMeshPathFinding pathfinding, AttackableElement destinationBuilding)
	{
		DestinationBuilding = destinationBuilding;
		
		CalculatePath(pathfinding);
	}
	
	public AttackableElement DestinationBuilding { get; private set; }
	
	public float Distance { get; private set; }
	
	public AttackableElement FirstWallInPath
	{
		get {
			if (firstOffMeshLinkInPath == null) {
				return null;
			}
			
			var dragonOffMeshLink = firstOffMeshLinkInPath.GetComponent<DragonOffMeshLink>();
			return dragonOffMeshLink.AttackableParent;
		}
	}

	public Vector3[] CornersForDebug { get; private set; }
	
	private void CalculatePath(NavMeshPathFinding pathfinding)
	{
		NavMeshPath path = pathfinding.CalculatePathToBuilding(DestinationBuilding, out firstOffMeshLinkInPath);
		
		Distance = GetPathDistance(path);
		
		CornersForDebug = path.corners;
	}
	
	private float GetPathDistance(NavMeshPath path)
	{
		// With no off-mesh link the distance is infinity; otherwise it is the sum of the
		// corner-to-corner segments, for example corners (0,0,0), (3,0,0), (3,0,4) give 3 + 4 = 7.
		if (firstOffMeshLinkInPath == null) {
			return Mathf.Infinity;
		}
	
		return GetDistanceBetweenPoints(path.corners);
	}
	
	private float GetDistanceBetweenPoints(Vector3[] corners)
	{
		float distance = 0;
		for (int i = 1; i < corners.Length; i++)
		{
			Vector3 start = corners[i - 1];
			Vector3 end = corners[i];
			
			distance += Vector3.Distance(start, end);
		}
		return distance;
	}
}
