using UnityEngine;

/// <summary>
/// Finds where the trap of a hunted creature goes: the free spot of the creature's size nearest
/// to where it stands.
/// </summary>
public class CaptureObstacleLocationSelector : NewElementLocationSelector
{
    /// <summary>
    /// How many tiles around the creature the trap may be set.
    /// </summary>
    private const int SEARCH_RADIUS_IN_TILES = 6;

    /// <summary>
    /// Falls back on the creature's own tile when nothing near is free; the hunt then fails its
    /// location check.
    /// </summary>
    public Tile CalculateBestLowestTile(PlaceableElement obstacle)
    {
        elementSize = obstacle.Size;
        locationAreaCenter = obstacle.MainModel.position;
        locationAreaRadiusInTiles = SEARCH_RADIUS_IN_TILES;
        locationAreaRadius = TownManager.Instance.ConvertTilesToWorldUnits(SEARCH_RADIUS_IN_TILES);

        CaculateTakenTilesInLocationArea();

        Tile bestTile = FindBestLowestTile(locationAreaCenter);
        return bestTile != null ? bestTile : SceneElementUtils.GetElementLowestTile(locationAreaCenter, elementSize);
    }
}
