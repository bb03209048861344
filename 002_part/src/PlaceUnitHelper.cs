using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places the attacker's units in a raid: a tap on the floor places one unit of the active kind
/// there, when it is inside the level and not on or next to a building. SpawnUnitDelegate gets the
/// placed unit's data and the tapped point of the screen.
/// </summary>
public abstract class PlaceUnitHelper : MonoBehaviour
{
	/// <summary>
	/// Tiles around each building where no unit may be placed.
	/// </summary>
	private const int TILES_AROUND_BUILDINGS = 1;

	public Action<ITroopAtEnemyKingdomLoadingData, Vector3> SpawnUnitDelegate;

	public abstract SpawnableUnitInfo ActiveUnitInfo { get; }

	protected abstract bool IsEnabled { get; }

	private GridAttributes Grid
	{
		get { return TownManager.Instance.LevelAttributes.gridAttributtes; }
	}

	private void Update()
	{
		Vector3 tapPosition;
		if (IsEnabled && BuilderInputManager.Instance.ReleasedGameplayTapThisFrame(out tapPosition) && ActiveUnitInfo != null)
		{
			TryToSpawn(ActiveUnitInfo, tapPosition);
		}
	}

	private void TryToSpawn(SpawnableUnitInfo unit, Vector3 screenPoint)
	{
		Vector3 floorPoint = CameraManager.GetPointInFloorFromScreenPoint(screenPoint);
		SpawnPointValidation result = ValidateSpawnPoint(unit, floorPoint);

		if (result == SpawnPointValidation.Valid)
		{
			unit.Spawn(transform, floorPoint);
			if (SpawnUnitDelegate != null)
			{
				SpawnUnitDelegate(unit.LoadingData, screenPoint);
			}
		}
		else
		{
			OnTriedInvalidSpawnPoint(unit, result);
		}
	}

	private SpawnPointValidation ValidateSpawnPoint(SpawnableUnitInfo unit, Vector3 floorPoint)
	{
		if (!unit.CanSpawnMoreUnits)
		{
			return SpawnPointValidation.NoUnitsLeft;
		}
		if (!IsInsideTheLevel(floorPoint))
		{
			return SpawnPointValidation.OutsideTheLevel;
		}
		if (IsNextToABuilding(Grid.GetTileFromPoint(floorPoint)))
		{
			return SpawnPointValidation.NextToABuilding;
		}
		return SpawnPointValidation.Valid;
	}

	private bool IsInsideTheLevel(Vector3 point)
	{
		Vector3 min = Grid.LevelLimitMinPoint;
		Vector3 max = Grid.LevelLimitMaxPoint;
		return point.x >= min.x && point.x <= max.x && point.z >= min.z && point.z <= max.z;
	}

	private bool IsNextToABuilding(Tile tile)
	{
		foreach (BasicBuildingInfo building in TownManager.Instance.Buildings)
		{
			List<Tile> takenTiles = SceneElementUtils.GetElementTakenTiles(building.LowestTile, building.Size, TILES_AROUND_BUILDINGS);
			if (takenTiles.Exists(t => t.row == tile.row && t.column == tile.column))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Called when a tap could not place a unit.
	/// </summary>
	protected virtual void OnTriedInvalidSpawnPoint(SpawnableUnitInfo activeUnit, SpawnPointValidation result)
	{
		Debug.Log("No unit placed: " + result);
	}
}
