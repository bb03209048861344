/// <summary>
/// Transaction that carries the dragon id as an ElementComponent; type code 24.
/// </summary>
public class PlacedDragonTransaction : Transaction
{
    public PlacedDragonTransaction(string dragonID)
    {
        AddComponent(new ElementComponent(dragonID));
    }

    public override int Type
    {
        get
        {
            return 24;
        }
    }
}
