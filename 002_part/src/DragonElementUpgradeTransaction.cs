/// <summary>
/// Upgrade transaction that passes the element id, the bought-missing-resource flag and the
/// collected amount to its base; type code 2.
/// </summary>
public class DragonElementUpgradeTransaction : ElementUpgradeTransaction
{
    public DragonElementUpgradeTransaction(string elementId, bool boughtMissingResource, int collectedAmount)
        : base(elementId, boughtMissingResource, collectedAmount)
    {
    }

    public override int Type
    {
        get
        {
            return 2;
        }
    }
}
