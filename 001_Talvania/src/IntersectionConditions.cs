/// <summary>
/// Two square elements on the grid, each by its lowest tile and size in tiles.
/// </summary>
public class IntersectionConditions
{
    public int lowestTile1Row;
    public int lowestTile1Column;
    public int lowestTile2Row;
    public int lowestTile2Column;
    public int size1;
    public int size2;

    /// <summary>
    /// True when the two squares share at least one tile; squares that only touch at a side do
    /// not intersect.
    /// </summary>
    public bool AreIntersected
    {
        get
        {
            bool rowsOverlap = lowestTile1Row < lowestTile2Row + size2 && lowestTile2Row < lowestTile1Row + size1;
            bool columnsOverlap = lowestTile1Column < lowestTile2Column + size2 && lowestTile2Column < lowestTile1Column + size1;
            return rowsOverlap && columnsOverlap;
        }
    }
}
