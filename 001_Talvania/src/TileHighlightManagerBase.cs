using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Markers on the tiles of the grid that buildings take, one per tile, counting the buildings
/// that claim it. How a marker is made is up to the subclass.
/// </summary>
[System.Serializable]
public abstract class TileHighlightManagerBase
{
    [SerializeField]
    protected TileHighlight tileHighlightPrefab;

    /// <summary>
    /// The marker of each tile, by row and column; null where no building claims the tile.
    /// </summary>
    protected TileHighlight[,] tileHighlights = new TileHighlight[0, 0];

    private Color color;
    private GameObject container;

    protected abstract TileHighlight InstantiateHighlight();

    /// <summary>
    /// Makes room for a marker on every tile of the town's grid; markers take the color.
    /// </summary>
    public virtual void Initialize(Color color)
    {
        GridAttributes grid = TownManager.Instance.LevelAttributes.gridAttributtes;
        tileHighlights = new TileHighlight[grid.Rows, grid.Columns];
        this.color = color;
        container = new GameObject("TileHighlights");
    }

    /// <summary>
    /// A tile already marked counts one more building; a new marker is placed and batched. Tiles
    /// outside the grid are skipped.
    /// </summary>
    protected void AddTileHighlights(List<Tile> tiles, bool updateCombinedMeshNow)
    {
        foreach (Tile tile in tiles)
        {
            if (!IsInGrid(tile))
            {
                continue;
            }
            TileHighlight highlight = tileHighlights[tile.row, tile.column];
            if (highlight == null)
            {
                highlight = InstantiateHighlight();
                highlight.Initialize(tile.row, tile.column, container);
                highlight.SharedMaterial.color = color;
                tileHighlights[tile.row, tile.column] = highlight;
                TownManager.Instance.Batching.AddMeshFiltersToBatch(highlight.gameObject, false);
            }
            highlight.NumberOfBuildingsParents++;
        }

        if (updateCombinedMeshNow)
        {
            TownManager.Instance.Batching.CombinePendingAddedMeshes();
        }
    }

    private bool IsInGrid(Tile tile)
    {
        return tile.row >= 0 && tile.column >= 0 && tile.row < tileHighlights.GetLength(0) && tile.column < tileHighlights.GetLength(1);
    }
}
