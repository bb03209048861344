/*
 * Grid math for square elements that cover a block of size by size tiles: it converts between a
 * world center position and the element's lowest tile, lists the tiles an element covers, and
 * finds points beside its sides. TownManager's grid attributes supply the tile size and the
 * tile-to-point conversions, so these helpers need that instance in place. Intersection checks
 * turn both centers into lowest tiles and hand those, with the sizes, to IntersectionConditions.
 * GetElementsInRadius finds elements through physics colliders rather than through tiles.
 */
using UnityEngine;
using System.Collections.Generic;

public static class SceneElementUtils {

    #region Intersection between elements

    public static List<Tile> GetElementTakenTiles(Vector3 centerPosition, int size, int extraTiles) {
        Tile lowestTile = GetElementLowestTile(centerPosition, size);
        return GetElementTakenTiles(lowestTile, size, extraTiles);
    }

    /// <summary>
    /// Covers rows and columns from -extraTiles to size+extraTiles-1 relative to lowestTile, so
    /// size 2 with extraTiles 1 tests a 4 by 4 block. Tiles outside the gameplay area are left out,
    /// so the list can be shorter near the edges.
    /// </summary>
    public static List<Tile> GetElementTakenTiles(Tile lowestTile, int size, int extraTiles) {
        List<Tile> takenTiles = new List<Tile>();
        for (int i = -extraTiles; i < size + extraTiles; i++) {
            for (int j = -extraTiles; j < size + extraTiles; j++) {
                Tile tile = new Tile();
                tile.row = lowestTile.row + i;
                tile.column = lowestTile.column + j;
                if (tile.IsInsideGameplayArea) {
                    takenTiles.Add(tile);
                }
            }
        }
        return takenTiles;
    }
    
    /// <summary>
    /// Takes the midpoint of the lowest and highest tile centers. For size 1 both are the same
    /// tile, and the result is that tile's center.
    /// </summary>
    public static Vector3 GetElementCenterPosition(Tile lowestTile, int size) {
        Tile highestTile = GetHighestTile(lowestTile, size);
        Vector3 lowestTilePosition = TownManager.Instance.LevelAttributes.gridAttributtes.GetTileCenter(lowestTile);
        Vector3 highestTilePosition = TownManager.Instance.LevelAttributes.gridAttributtes.GetTileCenter(highestTile);
        return (lowestTilePosition + highestTilePosition) * 0.5f;
    }

    /// <summary>
    /// The points are ordered +x, -x, +z, -z, and each sits half the element's width in world units
    /// plus offset away from the center.
    /// </summary>
    public static Vector3[] GetElementSidesCenterPoints(Tile lowestTile, int size, float offset) {
        Vector3[] spawnPoints = new Vector3[4];
        Vector3 centerPosition = GetElementCenterPosition(lowestTile, size);
        float distanceFromCenter = TownManager.Instance.ConvertTilesToWorldUnits(size) / 2;
        distanceFromCenter += offset;
        spawnPoints[0] = centerPosition + new Vector3(distanceFromCenter, 0, 0);
        spawnPoints[1] = centerPosition + new Vector3(-distanceFromCenter, 0, 0);
        spawnPoints[2] = centerPosition + new Vector3(0, 0, distanceFromCenter);
        spawnPoints[3] = centerPosition + new Vector3(0, 0, -distanceFromCenter);
        return spawnPoints;
    }
    
    public static Tile GetHighestTile(Tile lowestTile, int size) {
        return new Tile(lowestTile.row + (size - 1), lowestTile.column + (size - 1));
    }

    /// <summary>
    /// size / 2 is integer division. For size 3 the point is one tile side back from the center,
    /// which lands on the center of the lowest tile. For size 2 the center lies on a tile border,
    /// so the point moves back one side and then forward half a side, ending half a side back,
    /// inside the lowest tile. Only x and z are set, and y stays 0.
    /// </summary>
    public static Tile GetElementLowestTile(Vector3 centerPosition, int size) {
        float tileSide = TownManager.Instance.LevelAttributes.gridAttributtes.tileSize;
        Vector3 lowestPosition;
        lowestPosition = new Vector3();
        lowestPosition.z = centerPosition.z - size / 2 * tileSide;
        if (size % 2 == 0) {
            lowestPosition.z += tileSide * 0.5f;
        }
        lowestPosition.x = centerPosition.x - size / 2 * tileSide;
        if (size % 2 == 0) {
            lowestPosition.x += tileSide * 0.5f;
        }
        return TownManager.Instance.LevelAttributes.gridAttributtes.GetTileFromPoint(lowestPosition);
    }

    /// <summary>
    /// A collider counts if it or its direct parent has a PlaceableElement. The list is not
    /// deduplicated, so an element with several colliders in range appears once per collider.
    /// </summary>
    public static List<PlaceableElement> GetElementsInRadius(Vector3 center, float radius) {
        List<PlaceableElement> placeableElements = new List<PlaceableElement>();
        Collider [] colliders = Physics.OverlapSphere(center, radius);
        foreach (Collider c in colliders) {
            PlaceableElement bce = (PlaceableElement)c.GetComponent(typeof(PlaceableElement));
            if (bce == null && c.gameObject.transform.parent != null) {
                bce = c.gameObject.transform.parent.GetComponent(typeof(PlaceableElement)) as PlaceableElement;
            }
            if (bce != null) {
                placeableElements.Add(bce);
            }
        }
        return placeableElements;
    }

    public static bool CheckElementsIntersection(Vector3 centerPosition1, int size1, Vector3 centerPosition2, int size2) {
        Tile lowestTile1 = GetElementLowestTile(centerPosition1, size1);
        Tile lowestTile2 = GetElementLowestTile(centerPosition2, size2);
        IntersectionConditions ic = CreateIntersectionConditions(lowestTile1, lowestTile2, size1, size2);
        return ic.AreIntersected;
    }

    public static bool IsValidPositionForElement(Tile lowestTile, int size) {
        return EditionOperationValidator.IsValidPositionForElement(lowestTile.row, lowestTile.column, size);
    }

    /// <summary>
    /// The result depends only on AreIntersected in IntersectionConditions; this side only fills in
    /// its inputs.
    /// </summary>
    private static IntersectionConditions CreateIntersectionConditions(Tile lowestTile1, Tile lowestTile2, int size1, int size2) {
        IntersectionConditions ic = new IntersectionConditions();
        AddLowestTiles(ic, lowestTile1, lowestTile2, size1, size2);
        return ic;
    }

    private static void AddLowestTiles(IntersectionConditions ic, Tile lowestTile1, Tile lowestTile2, int size1, int size2) {
        ic.lowestTile1Row = lowestTile1.row;
        ic.lowestTile1Column = lowestTile1.column;
        ic.lowestTile2Row = lowestTile2.row;
        ic.lowestTile2Column = lowestTile2.column;
        ic.size1 = size1;
        ic.size2 = size2;
    }

    #endregion

    #region Instantiate on position
    
    /// <summary>
    /// Only the position changes: the object is placed at the center of its tile block.
    /// </summary>
    public static void Locate(GameObject go, Tile lowestTile, int buildingSize) {
        go.transform.position = GetElementCenterPosition(lowestTile, buildingSize);
    }

    #endregion
    
}
