/// <summary>
/// Rules for placing elements on the town grid.
/// </summary>
public static class EditionOperationValidator
{
    /// <summary>
    /// True when every tile of a square element of the given size, from its lowest tile, lies
    /// inside the terrain.
    /// </summary>
    public static bool IsValidPositionForElement(int lowestTileRow, int lowestTileColumn, int size)
    {
        int terrainSize = SharedConstants.GetTerrainSize();
        return lowestTileRow >= 0 && lowestTileColumn >= 0
            && lowestTileRow + size <= terrainSize && lowestTileColumn + size <= terrainSize;
    }
}
