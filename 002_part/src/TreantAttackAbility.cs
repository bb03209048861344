/*
 * Melee attack aimed at walls that block buildings. Target selection asks the town's targets for
 * the best path to a blocked building within BlockedBuildingMaxRadius and attacks the first wall
 * on that path. Otherwise it falls back to targeting the preferred building. Damage against walls
 * is the perk-adjusted damage times damageMultiplierForWalls.
 */
using System;
using UnityEngine;

[Serializable]
public class TreantAttackAbility : MeleeAttackTroopAbility
{
	[SerializeField] private int buildingToUnblockMaxDistanceInTiles = 6;
	[SerializeField] private float damageMultiplierForWalls = 3;

	private float BlockedBuildingMaxDistance { get { return TownManager.Instance.ConvertTilesToWorldUnits(buildingToUnblockMaxDistanceInTiles); } }
	/// <summary>
	/// The diagonal of a square whose side is BlockedBuildingMaxDistance: a distance d gives d
	/// times the square root of 2, about 1.414 d.
	/// </summary>
	private float BlockedBuildingMaxRadius { get { return Mathf.Sqrt(2 * Mathf.Pow(BlockedBuildingMaxDistance, 2)); } }

	public override int CalculateProducedDamage(AttackableElement target)
	{
		int damagePerAttack = base.CalculateProducedDamage(target);
		return AttackableElementTypeUtils.IsElementOfBuildingType(target, BuildingType.Wall) 
			? GetDamageForWalls() 
			: damagePerAttack;
	}

	protected override AttackableElement SelectTarget()
	{
		PathToAttackableElement targetPath = GetBestPathToBlockedBuilding();
		if (targetPath != null && targetPath.FirstWallInPath != null) {
			return targetPath.FirstWallInPath;
		}
		
		return base.SelectTarget();
	}
	
	private PathToAttackableElement GetBestPathToBlockedBuilding()
	{
		var dragon = Parent as GroundTroopAtEnemyKingdom;
		var pathfinding = dragon.PathFinding as NavMeshPathFinding;
		var debugger = dragon.gameObject.AddComponent<TreantNavPathDebuger>();
		
		var targets = EnemyTownManager.Instance.Targets as DragonAttackableElementsInTown;
		return targets.GetBestPathToBlockedBuilding(pathfinding, 
			GetDamageForWalls(), 
			BlockedBuildingMaxRadius,
			debugger);
	}

	private int GetDamageForWalls ()
	{
		// Calls the base directly with a null target, so it doesn't recurse into this class's
		// override.
		return Mathf.RoundToInt (base.CalculateProducedDamage (null) * damageMultiplierForWalls);
	}
}
