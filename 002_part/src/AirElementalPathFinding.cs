/*
 * Moves a flying unit in a straight line toward a destination held at a fixed height, driving the
 * CharacterController from its AirElementalMovement rather than following navmesh paths. Every
 * destination and warp position has its y replaced by yPosition. The isMoving flag gates Update:
 * Stop clears it, and setting Destination or warping sets it again.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AirElementalPathFinding : PathFinding {

	CharacterController charController;
	Vector3 destination;
	float yPosition;
	AirElementalMovement movement;
	bool isMoving = true;

	public AirElementalPathFinding(AirElementalMovement movement, float yPosition) {
		this.movement = movement;
		this.yPosition = yPosition;
	}

	public override Vector3 NextPathNodePoint {
		get {
			return destination;
		}
	}

	protected override Vector3 Destination {
		get {
			return destination;
		}
		set {
			destination = new Vector3(value.x, yPosition, value.z);
			isMoving = true;
		}
	}

	public override float AngularSpeed {
		get {
			return movement.angularSpeed;
		}
	}

	public override float StoppingDistance {
		set {
			movement.stoppingDistance = value;
		}
		protected get {
			return movement.stoppingDistance;
		}
	}

	public override void Stop (bool canAttack)
	{
		isMoving = false;
		base.Stop(canAttack);
	}

	public override void Warp (Vector3 position)
	{
		Position = new Vector3(position.x, yPosition, position.z);
		isMoving = true;
	}

	public override void Initialize (Transform parentTransform, GroundTroopAtEnemyKingdom parentTroop)
	{
		base.Initialize (parentTransform, parentTroop);
		// Starting at the current position means the first Update finds nothing to cover, rather
		// than heading for the zero vector.
		destination = parentTransform.position;
	}

	public override void Update ()
	{
		base.Update();

		if(isMoving) {
			Vector3 toDestination = destination - Position;
			float toDestinationMagnitud = toDestination.magnitude;
			
			// Within 0.1 units no move is made, but isMoving stays set.
			if(toDestinationMagnitud > 0.1f) {
				// The step is capped at the remaining distance so the unit lands instead of
				// overshooting. For example, speed 10, multiplier 1 and a 0.02 s frame give 0.2,
				// but with 0.12 left it moves 0.12.
				float exactDistanceToMove = Mathf.Min(movement.speed * MovementSpeedMultiplier * Time.deltaTime, toDestinationMagnitud);

				Vector3 normalizedWalkVelocity = toDestination/toDestinationMagnitud;
				movement.charController.Move(normalizedWalkVelocity * exactDistanceToMove);
			}
		}
	}

	public override void OnDrawGizmos ()
	{
		base.OnDrawGizmos ();

		Gizmos.DrawSphere(destination, 0.25f);
	}

}
