/// <summary>
/// Steal-resources report that passes a resource type number and an amount to its base; type code
/// 43.
/// </summary>
public class DragonReportStealResourcesTransaction : ReportStealResourcesTransaction
{
    public DragonReportStealResourcesTransaction(int resourceType, int amount)
        : base(resourceType, amount)
    {
    }

    public override int Type
    {
        get
        {
            return 43;
        }
    }
}
