/*
 * Keeps tile highlights in the town's shared resource pool. Initialization pre-fills the pool.
 * Removal decrements each tile's building count, then unbatches the highlight and returns it to
 * the pool once no building claims it. Tiles touched by the latest removal are remembered for
 * re-adding.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TileHighlightManagerAtMyTown : TileHighlightManagerBase
{
    [SerializeField]
    private float prctPrefabInPool = 0.7f;
    
    private List<Tile> lastRemovedTiles = new List<Tile>();
    
    public override void Initialize (Color color)
    {
        base.Initialize (color);
        
        // The 2D array's Length is its total cell count: a 10×10 grid with the default 0.7 pools
        // 70 instances up front.
        int count = (int)(tileHighlights.Length * prctPrefabInPool);
        TownManager.Instance.ResourcePool.AddResource(tileHighlightPrefab, count);
    }
    
    protected override TileHighlight InstantiateHighlight()
    {
        return TownManager.Instance.ResourcePool.GetInstance(tileHighlightPrefab) as TileHighlight;
    }
    
    public void RemoveTileHighlights(BasicElementInfo info, bool updateCombinedMeshNow, Vector3 position)
    {
        // Only the most recent removal is kept for ReAddJustRemovedTileHightlights.
        lastRemovedTiles.Clear();
        
        List<Tile> list = info.GetTakenTiles(1, position);
        
        foreach(Tile tile in list)
        {
            if (tileHighlights[tile.row, tile.column] != null)
            {
                tileHighlights[tile.row, tile.column].NumberOfBuildingsParents--;
                
                // A tile is recorded whenever its count drops, even if its highlight stays.
                lastRemovedTiles.Add(tile);
                if (tileHighlights[tile.row, tile.column].NumberOfBuildingsParents <= 0)
                {
                    TileHighlight highlight = tileHighlights[tile.row, tile.column];
                    
                    // The highlight is unbatched before its slot is cleared and the instance goes
                    // back to the pool.
                    UnBatchTile(highlight, updateCombinedMeshNow);
                    
                    tileHighlights[tile.row, tile.column] = null;
                    
                    TownManager.Instance.ResourcePool.FreeInstance(tileHighlightPrefab, highlight);
                }
            }
        }
    }
    
    public void ReAddJustRemovedTileHightlights(bool updateCombinedMeshNow)
    {
        AddTileHighlights(lastRemovedTiles, updateCombinedMeshNow);
    }
    
    private void UnBatchTile(TileHighlight highlight, bool updateCombinedMeshNow)
    {    
        TownManager.Instance.Batching.RemoveMeshFilterFromBatch(highlight.MeshFilter);
                
        // When false, the combined mesh is rebuilt only by a later CombinePendingAddedMeshes call,
        // so several removals can share one rebuild.
        if (updateCombinedMeshNow)
        {
            TownManager.Instance.Batching.CombinePendingAddedMeshes();
        }
    }
}
