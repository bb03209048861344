using UnityEngine;

/// <summary>
/// Walks someone of the town from one random spot of the town's playing area to another, resting a
/// while at each. While CanCalculateNewDestination is false it keeps the destination it has.
/// </summary>
[System.Serializable]
public class RandomWalkerForTown : WalkerForTown
{
	[SerializeField]
	private float minRestTime = 2f;

	[SerializeField]
	private float maxRestTime = 6f;

	/// <summary>
	/// Avoidance priorities go from 0 (most important) to 99; walkers take one at random in this
	/// range so that they give way to one another in no fixed order.
	/// </summary>
	[SerializeField]
	private int minAvoidancePriority = 40;

	[SerializeField]
	private int maxAvoidancePriority = 60;

	private float timeToLeave;

	public bool CanCalculateNewDestination { get; set; }

	/// <summary>
	/// The walker goes under parent and starts from a random spot.
	/// </summary>
	public void Initialize(Transform walkerTransform, Transform parent, NavMeshAgent navAgent, NavMeshLinkTraversal navTraversal)
	{
		walkerTransform.parent = parent;
		base.Initialize(walkerTransform, navAgent, navTraversal);
		CanCalculateNewDestination = true;
		SetRandomAvoidancePriority();
		pathFinding.Warp(GetRandomDestination());
		timeToLeave = Time.time + Random.Range(minRestTime, maxRestTime);
	}

	public override void Update()
	{
		base.Update();
		if (IsPaused || !CanCalculateNewDestination || !pathFinding.HasReachedTarget)
		{
			return;
		}
		if (Time.time >= timeToLeave)
		{
			pathFinding.GoTowardTarget(GetRandomDestination());
			timeToLeave = Time.time + Random.Range(minRestTime, maxRestTime);
		}
	}

	public void SetRandomAvoidancePriority()
	{
		pathFinding.NavAgent.avoidancePriority = Random.Range(minAvoidancePriority, maxAvoidancePriority + 1);
	}

	protected override void Resume()
	{
		pathFinding.NavAgent.Resume();
	}

	private Vector3 GetRandomDestination()
	{
		GridAttributes grid = TownManager.Instance.LevelAttributes.gridAttributtes;
		Vector3 min = grid.GameplayAreaMinPoint;
		Vector3 max = grid.GameplayAreaMaxPoint;
		return new Vector3(Random.Range(min.x, max.x), 0, Random.Range(min.z, max.z));
	}
}
