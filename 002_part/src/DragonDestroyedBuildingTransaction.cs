/// <summary>
/// Destroyed-building transaction for one element id, with all of its components from the base;
/// type code 27.
/// </summary>
public class DragonDestroyedBuildingTransaction : DestroyedBuildingTransaction
{
    public DragonDestroyedBuildingTransaction(string elementId)
        : base(elementId)
    {
    }

    public override int Type
    {
        get
        {
            return 27;
        }
    }
}
