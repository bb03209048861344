/*
 * Creates each highlight as a new copy of the prefab, not from a pool, and reports whether a cell
 * holds one.
 */
using UnityEngine;

[System.Serializable]
public class TileHighlightManagerAtEnemyTown:TileHighlightManagerBase 
{
    protected override TileHighlight InstantiateHighlight()
    {
        return (TileHighlight)Object.Instantiate(tileHighlightPrefab);
    }
    
    public bool HasTileHighlight(int row, int column)
    {
        return tileHighlights[row, column] != null;
    }
}
