using UnityEngine;

/// <summary>
/// Walks someone of the town (a gnome, a villager, a creature) over the NavMesh. A paused walker
/// stands still until it resumes.
/// </summary>
[System.Serializable]
public class WalkerForTown
{
	protected NavMeshPathFinding pathFinding;

	private bool isPaused;

	public NavMeshPathFinding PathFinding
	{
		get { return pathFinding; }
	}

	public float CurrentSpeed
	{
		get { return pathFinding.CurrentSpeed; }
	}

	public bool IsPaused
	{
		get { return isPaused; }
		set
		{
			if (value == isPaused)
			{
				return;
			}
			isPaused = value;
			if (isPaused)
			{
				pathFinding.NavAgent.Stop();
			}
			else
			{
				Resume();
			}
		}
	}

	protected void Initialize(Transform walkerTransform, NavMeshAgent navAgent, NavMeshLinkTraversal navTraversal)
	{
		InitializePathFinding(walkerTransform, navAgent, navTraversal);
	}

	protected virtual void InitializePathFinding(Transform walkerTransform, NavMeshAgent navAgent, NavMeshLinkTraversal navTraversal)
	{
		pathFinding = new NavMeshPathFinding(navAgent, navTraversal);
		pathFinding.Initialize(walkerTransform, null);
	}

	/// <summary>
	/// The walker goes on to its destination after a pause.
	/// </summary>
	protected virtual void Resume()
	{
	}

	public virtual void Update()
	{
		if (!isPaused)
		{
			pathFinding.Update();
		}
	}

	public void OnDrawGizmos()
	{
		pathFinding.OnDrawGizmos();
	}
}
