/// <summary>
/// Relocation transaction that passes an element id and its lowest tile to the base; type code 3.
/// </summary>
public class DragonElementRelocationTransaction : ElementRelocationTransaction
{
    public DragonElementRelocationTransaction(string elementId, Tile lowestTile)
        : base(elementId, lowestTile)
    {
    }

    public override int Type
    {
        get
        {
            return 3;
        }
    }
}
