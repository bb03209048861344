using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// How a blocking building, such as a wall, joins the blocking buildings next to it: for each of
/// the four sides, the neighbour one tile away on that side and the connecting piece of the model
/// (a child of the normal model named by the side) that is shown while the neighbour is there.
/// </summary>
public class BlockingBuildingConnections
{
    private static readonly string[] CONNECTION_NAMES = { "ConnectionRowUp", "ConnectionRowDown", "ConnectionColumnUp", "ConnectionColumnDown" };
    private static readonly int[] ROW_OFFSETS = { 1, -1, 0, 0 };
    private static readonly int[] COLUMN_OFFSETS = { 0, 0, 1, -1 };

    private BasicBuildingInfo building;
    private GameObject[] connections = new GameObject[4];

    public BlockingBuildingConnections(BasicBuildingInfo building)
    {
        this.building = building;
        for (int side = 0; side < CONNECTION_NAMES.Length; side++)
        {
            Transform connection = building.NormalModel != null ? building.NormalModel.transform.Find(CONNECTION_NAMES[side]) : null;
            connections[side] = connection != null ? connection.gameObject : null;
        }
    }

    /// <summary>
    /// Joins the building to its neighbours among all the blocking buildings, at load.
    /// </summary>
    public void CreateConnections(List<BasicBuildingInfo> blockingBuildings)
    {
        UpdateConnections(blockingBuildings);
    }

    /// <summary>
    /// Finds again the neighbours among the given buildings and shows the pieces towards them;
    /// the caller combines the town's meshes afterwards.
    /// </summary>
    public void UpdateConnections(List<BasicBuildingInfo> blockingBuildings)
    {
        for (int side = 0; side < connections.Length; side++)
        {
            BasicBuildingInfo neighbour = FindNeighbour(blockingBuildings, ROW_OFFSETS[side], COLUMN_OFFSETS[side]);
            SetConnectionVisible(side, neighbour != null);
        }
    }

    private BasicBuildingInfo FindNeighbour(List<BasicBuildingInfo> blockingBuildings, int rowOffset, int columnOffset)
    {
        foreach (BasicBuildingInfo other in blockingBuildings)
        {
            if (other != null && other != building
                && other.LowestTile.row == building.LowestTile.row + rowOffset
                && other.LowestTile.column == building.LowestTile.column + columnOffset)
            {
                return other;
            }
        }
        return null;
    }

    private void SetConnectionVisible(int side, bool isVisible)
    {
        GameObject connection = connections[side];
        if (connection == null || connection.activeSelf == isVisible)
        {
            return;
        }

        if (isVisible)
        {
            connection.SetActive(true);
            TownManager.Instance.Batching.AddMeshFiltersToBatch(connection, false);
        }
        else
        {
            TownManager.Instance.Batching.RemoveMeshFiltersFromBatch(connection);
            connection.SetActive(false);
        }
    }
}
