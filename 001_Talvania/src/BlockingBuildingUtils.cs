/*
 * Links blocking buildings to their grid neighbours, refreshes those links, and then flushes the
 * town's pending mesh combines. A single static list holds the last centre building plus any
 * buildings directly beside it in the grid. InitializeSelectBuilding or SetupBlockingBuild must
 * fill that list before either SetupMyBlockingBuild overload reads it. Every setup or update pass
 * ends with a batching combine.
 */
using UnityEngine;
using System.Collections.Generic;

public static class BlockingBuildingUtils
{
	/// <summary>
	/// This state is shared across calls. After SetAroundBuilding runs, the first entry is the
	/// centre building and the rest are its neighbours.
	/// </summary>
	private static List<BasicBuildingInfo> aroundBlockingBuildings = new List<BasicBuildingInfo>();

	public static void SetupAllBlockingBuildings(List<BasicBuildingInfo> blockingBuildings)
	{
		foreach (BasicBuildingInfo blockingBuilding in blockingBuildings)
		{
			blockingBuilding.BlockingBuildingConnections.CreateConnections(blockingBuildings);
		}
		
		TownManager.Instance.Batching.CombinePendingAddedMeshes();
	}

	public static void InitializeSelectBuilding(List<BasicBuildingInfo> blockingBuildings, BasicBuildingInfo blockingBuilding)
	{
		SetAroundBuilding(blockingBuildings, blockingBuilding);
	}

	private static void SetAroundBuilding(List<BasicBuildingInfo> blockingBuildings, BasicBuildingInfo blockingBuilding)
	{
		aroundBlockingBuildings.Clear();
		aroundBlockingBuildings.Add(blockingBuilding);

		foreach (BasicBuildingInfo b in blockingBuildings)
		{
			// Only orthogonal neighbours by LowestTile count. For example, a centre at row 4,
			// column 7 takes buildings at (3,7), (5,7), (4,6) or (4,8), but not diagonal ones.
			if ((blockingBuilding.LowestTile.column == b.LowestTile.column && (blockingBuilding.LowestTile.row - 1 == b.LowestTile.row ||
				blockingBuilding.LowestTile.row + 1 == b.LowestTile.row)) ||
				(blockingBuilding.LowestTile.row == b.LowestTile.row && (blockingBuilding.LowestTile.column == b.LowestTile.column + 1 ||
				blockingBuilding.LowestTile.column == b.LowestTile.column - 1)))
			{
				aroundBlockingBuildings.Add(b);
			}
		}
	}

	public static void SetupMyBlockingBuild(List<BasicBuildingInfo> blockingBuildings, BasicBuildingInfo blockingBuilding)
	{
		// Refreshes the neighbours saved by the previous selection before the list is rebuilt
		// around the building's new spot.
		UpdateBlockingBuildings(aroundBlockingBuildings);
		SetupBlockingBuild(blockingBuildings, blockingBuilding);
	}

	public static void SetupMyBlockingBuild(BasicBuildingInfo blockingBuildingIgnored)
    {
		// Updates every neighbour except the ignored building against that reduced list, then
		// updates the ignored building on its own.
		UpdateBlockingBuildings(aroundBlockingBuildings.FindAll(b => b != blockingBuildingIgnored));
		UpdateBlockingBuildings(aroundBlockingBuildings.FindAll(b => b == blockingBuildingIgnored));
    }

	public static void SetupBlockingBuild(List<BasicBuildingInfo> blockingBuildings, BasicBuildingInfo blockingBuilding)
	{
		SetAroundBuilding(blockingBuildings, blockingBuilding);
		UpdateBlockingBuildings(aroundBlockingBuildings);
	}

	private static void UpdateBlockingBuildings(List<BasicBuildingInfo> blockingBuildings)
	{
		foreach (BasicBuildingInfo blockingBuilding in blockingBuildings)
		{
			if (blockingBuilding != null)
			{
				blockingBuilding.BlockingBuildingConnections.UpdateConnections(blockingBuildings);
			}
		}

		TownManager.Instance.Batching.CombinePendingAddedMeshes();
	}
}
