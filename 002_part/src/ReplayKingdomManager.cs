using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manager of the replay of a raid on a dragon kingdom: beside the town's replay it brings in the
/// attacker's troops and dragons, keeps the eggs of the defender's nests and the results shown at
/// the end.
/// </summary>
public class ReplayKingdomManager : ReplayTownManager
{
	#region Members
	[SerializeField]
	private DragonAtReplayKingdom dragonPrefab;
	[SerializeField]
	private List<TroopAtReplayKingdom> troopPrefabs = new List<TroopAtReplayKingdom>();
	[SerializeField]
	private StealResourceEffects stealResourceEffects;

	private EggsInRaid eggsInRaid = new EggsInRaid();
	#endregion

	#region Properties
	public static new ReplayKingdomManager Instance
	{
		get { return TownManager.Instance as ReplayKingdomManager; }
	}

	public EggsInRaid EggsInRaid
	{
		get { return eggsInRaid; }
	}

	public IStealResourceEffects StealResourceEffects
	{
		get { return stealResourceEffects; }
	}

	/// <summary>
	/// The results of the raid, once the replay is over; null before.
	/// </summary>
	public RaidResultsBase RaidResults { get; private set; }

	protected override float RaidTimeLimitInSeconds
	{
		get { return ServerSettings.Instance.TimeRaidLimitInSeconds; }
	}
	#endregion

	#region Elements
	/// <summary>
	/// The troop comes in where it was deployed, from the prefab of its subtype, at the level it had.
	/// </summary>
	public override SceneElementForReplay SpawnTroop(ReplayEventForSpawnTroop spawnEvent)
	{
		TroopAtReplayKingdom prefab = troopPrefabs.Find(t => t.Subtype == spawnEvent.SubTypeAsInt);
		TroopAtReplayKingdom troop = (TroopAtReplayKingdom)Instantiate(prefab, spawnEvent.Position, Quaternion.identity);
		troop.Initialize(spawnEvent);
		return troop;
	}

	/// <summary>
	/// The dragon comes in where it was deployed, with the level, type, family and hit points it had.
	/// </summary>
	public override SceneElementForReplay SpawnDragon(ReplayEventForSpawnDragon spawnEvent)
	{
		DragonAtReplayKingdom dragon = (DragonAtReplayKingdom)Instantiate(dragonPrefab, spawnEvent.Position, Quaternion.identity);
		dragon.Initialize(spawnEvent);
		return dragon;
	}

	/// <summary>
	/// Walls don't count for the destruction, as in the raid.
	/// </summary>
	protected override bool CountsForDestruction(SceneElementForReplay element)
	{
		return !(element is WallForReplay);
	}

	protected override bool IsMainBuilding(SceneElementForReplay element)
	{
		return element.ElementType == ElementType.Building && element.Subtype == (int)BuildingSubtype.Castle;
	}
	#endregion

	#region Replay
	protected override void OnReplayFinished()
	{
		base.OnReplayFinished();
		RaidResults = new ReplayResults();
	}
	#endregion
}
