using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finds where a new element of the town can go: a spot, given by the element's lowest tile, whose
/// tiles are all inside the gameplay area and free of the elements around the location area.
/// </summary>
public class NewElementLocationSelector
{
    protected int elementSize;
    protected Vector3 locationAreaCenter;
    protected float locationAreaRadius;
    protected int locationAreaRadiusInTiles;

    private TakenTilesValidator takenTilesValidator;

    /// <summary>
    /// Takes the tiles of the elements in the location area, widened by the element's size so
    /// that elements reaching into the area count too.
    /// </summary>
    protected void CaculateTakenTilesInLocationArea()
    {
        float searchRadius = locationAreaRadius + TownManager.Instance.ConvertTilesToWorldUnits(elementSize);
        takenTilesValidator = new TakenTilesValidator(SceneElementUtils.GetElementsInRadius(locationAreaCenter, searchRadius));
    }

    protected virtual bool IsAValidLocation(Tile lowestTile, int elementSize)
    {
        return takenTilesValidator.IsTileInNonTakenValidLocation(lowestTile, elementSize);
    }

    /// <summary>
    /// Of the valid spots within the area's radius in tiles, the one whose element center is
    /// nearest to the given center; null when there is none.
    /// </summary>
    protected Tile FindBestLowestTile(Vector3 center)
    {
        Tile centerLowestTile = SceneElementUtils.GetElementLowestTile(center, elementSize);
        Tile bestTile = null;
        float bestDistance = float.MaxValue;

        for (int row = -locationAreaRadiusInTiles; row <= locationAreaRadiusInTiles; row++)
        {
            for (int column = -locationAreaRadiusInTiles; column <= locationAreaRadiusInTiles; column++)
            {
                Tile tile = new Tile(centerLowestTile.row + row, centerLowestTile.column + column);
                float distance = Vector3.Distance(SceneElementUtils.GetElementCenterPosition(tile, elementSize), center);
                if (distance < bestDistance && IsAValidLocation(tile, elementSize))
                {
                    bestTile = tile;
                    bestDistance = distance;
                }
            }
        }

        return bestTile;
    }

    /// <summary>
    /// Walks from the initial tile in steps of (rowStep, columnStep), up to the area's radius in
    /// tiles, and gives the first valid spot; null when there is none.
    /// </summary>
    protected Tile FindValidTileInALine(Tile initialTile, int squareSideSize, int rowStep, int columnStep)
    {
        for (int step = 1; step <= locationAreaRadiusInTiles; step++)
        {
            Tile tile = new Tile(initialTile.row + rowStep * step, initialTile.column + columnStep * step);
            if (IsAValidLocation(tile, squareSideSize))
            {
                return tile;
            }
        }

        return null;
    }
}
