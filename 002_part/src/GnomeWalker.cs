/*
 * A town walker for gnomes. It applies its own avoidance priority once base path-finding is set
 * up, can be sent to a point at a given speed, and resumes by resuming its NavMeshAgent.
 */
using UnityEngine;

[System.Serializable]
public class GnomeWalker : WalkerForTown {

	[SerializeField] int avoidancePriority = 90;


	public void Initialize(Transform walkerTransform, NavMeshAgent navAgent, NavMeshLinkTraversal navTraversal) {
		base.Initialize(walkerTransform, navAgent, navTraversal);
	}

	protected override void InitializePathFinding(Transform walkerTransform, NavMeshAgent navAgent, NavMeshLinkTraversal navTraversal) {
		base.InitializePathFinding(walkerTransform, navAgent, navTraversal);
		// Runs after the base call so that pathFinding and its agent already exist.
		pathFinding.NavAgent.avoidancePriority = avoidancePriority;
	}


	public void GoToTarget(Vector3 targetPosition, float speed) {
		pathFinding.SetBaseSpeed(speed);
		pathFinding.GoTowardTarget(targetPosition);
	}

	protected override void Resume ()
	{
		pathFinding.NavAgent.Resume();
	}
}
