/// <summary>
/// Place-element transaction that passes the element id, lowest tile and subtype to its base; type
/// code 7.
/// </summary>
public class DragonPlaceElementTransaction : PlaceElementTransaction
{
    public DragonPlaceElementTransaction(string elementId, Tile lowestTile, int subtype) : base(elementId, lowestTile, subtype)
    {
    }

    public override int Type
    {
        get
        {
            return 7;
        }
    }
}
