/// <summary>
/// Collect-resource transaction that passes an element id and the collected amount to its base;
/// type code 5.
/// </summary>
public class DragonCollectResourceTransaction : CollectResourceTransaction
{
    public DragonCollectResourceTransaction(string elementId, int collectedAmount)
        : base(elementId, collectedAmount)
    {
    }

    public override int Type
    {
        get
        {
            return 5;
        }
    }
}
