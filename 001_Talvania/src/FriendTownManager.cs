using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manager of a friend's town during a visit. It loads the friend's town from the data of the
/// friend kingdom service, then its wandering creatures and troops; the visitor only looks, and goes
/// back home through a new session.
/// </summary>
public abstract class FriendTownManager : TownManager
{
	#region Members
	[SerializeField]
	private List<TroopAtTownBase> troopPrefabs = new List<TroopAtTownBase>();
	[SerializeField]
	private List<MovingObstacleAtFriendTownBase> movingObstaclePrefabs = new List<MovingObstacleAtFriendTownBase>();

	private ResourceContainer myTownResources;
	#endregion

	#region Properties
	public static new FriendTownManager Instance
	{
		get { return TownManager.Instance as FriendTownManager; }
	}

	public TroopInstantiatorAtTownBase TroopInstantiator { get; private set; }

	/// <summary>
	/// A visitor brings nothing to the friend's town.
	/// </summary>
	public override ResourceContainer MyTownResources
	{
		get { return myTownResources; }
	}

	protected LoadingDataForFriendTown DataForFriendTown
	{
		get { return LevelLoader.Instance.DataForFriendTown; }
	}

	protected override TownLoadingData TownLoadingData
	{
		get { return DataForFriendTown.townLoadingData; }
	}
	#endregion

	#region Unity Events
	protected override void Awake()
	{
		base.Awake();
		myTownResources = new ResourceContainer(this);
	}
	#endregion

	#region Loading
	protected override void BuildComponents()
	{
		base.BuildComponents();
		TroopInstantiator = new TroopInstantiatorAtFriendTown();
	}

	/// <summary>
	/// The creatures and troops come in before the town counts as loaded.
	/// </summary>
	protected override void OnTownElementsInstantiated()
	{
		LoadMovingObstacles();
		AddTroops();
		base.OnTownElementsInstantiated();
	}

	private void LoadMovingObstacles()
	{
		foreach (ObstacleSubtype subtype in DataForFriendTown.movingObstacles)
		{
			MovingObstacleAtFriendTownBase prefab = movingObstaclePrefabs.Find(obstacle => obstacle.Subtype == subtype);
			if (prefab == null)
			{
				Debug.LogWarning("No moving obstacle prefab for " + subtype);
				continue;
			}

			MovingObstacleAtFriendTownBase obstacle = Instantiate(prefab) as MovingObstacleAtFriendTownBase;
			obstacle.OnLoaded(transform);
		}
	}

	/// <summary>
	/// The friend's troops start at the town's first building.
	/// </summary>
	private void AddTroops()
	{
		Vector3 origin = Buildings.Count > 0 ? Buildings[0].transform.position : Vector3.zero;
		foreach (TroopInstancesDescription troop in DataForFriendTown.troops.NonZeroAmountTroops)
		{
			for (int i = 0; i < troop.amount; i++)
			{
				TroopInstantiator.Instantiate(troop.subtype, origin);
			}
		}
	}
	#endregion

	public TroopAtTownBase GetTroopPrefab(int subtype)
	{
		foreach (TroopAtTownBase prefab in troopPrefabs)
		{
			if (prefab.Subtype == subtype)
			{
				return prefab;
			}
		}
		return null;
	}

	/// <summary>
	/// Back to the player's own town, through a new session.
	/// </summary>
	public void LoadMyKingdom()
	{
		LevelLoader.Instance.LoadStartSessionScene();
	}
}
