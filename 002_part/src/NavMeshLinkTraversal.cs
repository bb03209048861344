/*
 * Base for moving a unit across a nav link. Activate sets the start Position and EndPoint and
 * clears HasCompletedTraversal, then each subclass Update advances Position until it completes.
 */
using UnityEngine;

public abstract class NavMeshLinkTraversal {

	protected Vector3 EndPoint {get; private set;}
	public bool IsActive {get; private set;}
	public Vector3 Position {get; protected set;}
	public bool HasCompletedTraversal {get; protected set;}

	public abstract void Update();

	public virtual void Activate(Vector3 startPoint, Vector3 endPoint) {
		IsActive = true;
		HasCompletedTraversal = false;
		EndPoint = endPoint;
		Position = startPoint;
	}

	public void Deactivate() {
		IsActive = false;
	}

	protected void UpdateHorizontalPosition(float speed) {
		float exactDistanceToMove = speed * Time.deltaTime;
		Vector3 followingDirection = EndPoint - Position;
		followingDirection.y = 0f;
		float distanceToTarget = followingDirection.magnitude;

		// Steps in XZ only. When this frame's step covers the remaining distance, the position
		// snaps to EndPoint, height included: speed 5 and a 0.1 s frame give a 0.5 step, so 0.3
		// left snaps.
		if (distanceToTarget > exactDistanceToMove) {
			Vector3 normalizedWalkVelocity = followingDirection/distanceToTarget;
			Position += normalizedWalkVelocity * exactDistanceToMove;
		} else {
			Position = EndPoint;
			HasCompletedTraversal = true;
		}
	}
}
