/*
 * Builds an AirElementalPathFinding for a unit. It copies the NavMeshAgent's speed, acceleration
 * and angular speed into a new AirElementalMovement, then disables the agent and enables the
 * CharacterController so movement goes through the controller instead.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AirElementalPathFindingCreator {

	[SerializeField] AirElementalPathFindingSettings settings;

	public float YPosition {
		get {
			return settings.YPosition;
		}
	}

	public PathFinding CreatePathFindingObject(NavMeshAgent NavAgent, CharacterController characterController) {
		AirElementalMovement movement = CreateMovementObject(NavAgent, characterController);

		NavAgent.enabled = false;
		movement.charController.enabled = true;

		return new AirElementalPathFinding(movement, YPosition);
	}

	private AirElementalMovement CreateMovementObject(NavMeshAgent NavAgent, CharacterController characterController) {
		AirElementalMovement movement = new AirElementalMovement();

		NavMeshAgent navAgent = NavAgent;
		movement.charController = characterController;
		movement.speed = navAgent.speed;
		movement.acceleration = navAgent.acceleration;
		movement.angularSpeed = navAgent.angularSpeed;
		// Stopping distance starts at zero; the path-finding's StoppingDistance setter can change
		// it later.
		movement.stoppingDistance = 0;

		return movement;
	}
	
}
