/*
 * Chooses the lowest tile at which a purchased element is placed. The base validity check is kept,
 * and the element's centre must also lie within a circle (locationAreaCenter, locationAreaRadius).
 * IsAValidLocation reads these fields, so both public methods set them, and the taken tiles,
 * before searching. CalculateBestLowestTile builds the circle from the floor visible on screen.
 * CalculateNextLowestTile builds a small circle around a given tile, tries to continue the last
 * move's direction, then tries the four directions, and keeps the given tile if none is valid.
 */
using UnityEngine;


public class PurchasedElementLocationSelector : NewElementLocationSelector 
{
    public Tile CalculateBestLowestTile(int elementSize) 
    {
        this.elementSize = elementSize;
        
        GetCircleInFloorInScreen(0.6f, out locationAreaCenter, out locationAreaRadius);
        // Widens the visible circle by 10%, e.g. a radius of 20 world units becomes 22.
        locationAreaRadius *= 1.1f;
        locationAreaRadiusInTiles = MyTownManager.Instance.ConvertWorldUnitsToTiles(locationAreaRadius);
        
        CaculateTakenTilesInLocationArea();
        
        return FindBestLowestTile(locationAreaCenter);
        
    }

    
    public Tile CalculateNextLowestTile(Tile initialLowestTile, int elementSize, Tile LastLowestTile)
    {
        this.elementSize = elementSize;
        locationAreaCenter = SceneElementUtils.GetElementCenterPosition(initialLowestTile, elementSize);
        // The radius is one element side, so the search stays next to the initial tile.
        locationAreaRadius = TownManager.Instance.ConvertTilesToWorldUnits(elementSize);
        locationAreaRadiusInTiles = elementSize;
        CaculateTakenTilesInLocationArea();
        Tile newLowestTile = NextValidTile(initialLowestTile, elementSize, LastLowestTile);
        if (newLowestTile == null)
        {
            newLowestTile = FindAValidTileAroundTile(initialLowestTile, elementSize);
        }
        
        return newLowestTile != null ? newLowestTile : initialLowestTile;
    }

    
    
    private void GetCircleInFloorInScreen(float screenPct, out Vector3 center, out float radius)
    {
        // Example: screen height 1000 and screenPct 0.6 give offset 200. Rays go through (width/2,
        // 200) and (width/2, 800), and the centre is the midpoint of their floor points. The
        // radius is half the distance between those floor points.
        float offset = Screen.height * (1f - screenPct) * 0.5f;
        
        Vector3 pointAtTop = new Vector3(Screen.width/2, offset, 0);
        Vector3 pointAtBottom = new Vector3(Screen.width/2, Screen.height - offset, 0);
        
        Vector3 floorPointAtTop = CameraManager.GetPointInFloorFromScreenPoint(pointAtTop);
        Vector3 floorPointAtBottom = CameraManager.GetPointInFloorFromScreenPoint(pointAtBottom);
        
        center = (floorPointAtTop + floorPointAtBottom) * 0.5f;
        radius = Vector3.Distance(floorPointAtTop, center);
    }

    protected override bool IsAValidLocation(Tile lowestTile, int elementSize) 
    {
        return base.IsAValidLocation(lowestTile, elementSize) &&
            IsTileInLocationArea(lowestTile, elementSize);
    }
    private bool IsTileInLocationArea(Tile lowestTile, int elementSize)
    {
        Vector3 elementCenterPosition = SceneElementUtils.GetElementCenterPosition(lowestTile, elementSize);
        // The boundary is inclusive: a centre exactly on the circle counts as inside.
        return Vector3.Distance(elementCenterPosition, locationAreaCenter) <= locationAreaRadius;
    }

    
    
    private Tile NextValidTile(Tile initialTestLowestTile, int squareSideSize, Tile LastLowestTile)
    {
        
        // Continues the move only when the last tile differs by exactly one row or one column.
        // Example: initial row 5 and last row 4 give rowDiff 1, so the search steps +1 row. Rows
        // are tried before columns, and a null last tile yields null.
        if (LastLowestTile != null)
        {
            Tile newLowestTile;
            int rowDiff = initialTestLowestTile.row - LastLowestTile.row;
            if (Mathf.Abs(rowDiff) == 1)
            {
                newLowestTile = FindValidTileInALine(initialTestLowestTile, squareSideSize, rowDiff, 0);
                if (newLowestTile != null)
                {
                    return newLowestTile;
                }
            }
            
            
            int colDiff = initialTestLowestTile.column - LastLowestTile.column;
            if (Mathf.Abs(colDiff) == 1)
            {
                newLowestTile = FindValidTileInALine(initialTestLowestTile, squareSideSize, 0, colDiff);
                if (newLowestTile != null)
                {
                    return newLowestTile;
                }
            }
        }        
        
        return null;
    }
    
    private Tile FindAValidTileAroundTile(Tile initialTestLowestTile, int squareSideSize)
    {        
        Tile newLowestTile;
        
        // The directions are tried in the order up a row, down a row, left, right, and the first
        // valid tile found wins.
        newLowestTile = FindValidTileInALine(initialTestLowestTile, squareSideSize, -1, 0);
        if (newLowestTile != null)
        {
            return newLowestTile;
        }
        newLowestTile = FindValidTileInALine(initialTestLowestTile, squareSideSize, +1, 0);
        if (newLowestTile != null)
        {
            return newLowestTile;
        }
        newLowestTile = FindValidTileInALine(initialTestLowestTile, squareSideSize, 0, -1);
        if (newLowestTile != null)
        {
            return newLowestTile;
        }
        newLowestTile = FindValidTileInALine(initialTestLowestTile, squareSideSize, 0, +1);
        if (newLowestTile != null)
        {
            return newLowestTile;
        }
        
        return null;
    }
}
