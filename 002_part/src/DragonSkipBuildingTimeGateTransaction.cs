/// <summary>
/// Skip-time-gate transaction for one element id, built entirely by its base; type code 6.
/// </summary>
public class DragonSkipBuildingTimeGateTransaction : SkipBuildingTimeGateTransaction
{
    public DragonSkipBuildingTimeGateTransaction(string elementId) : base(elementId)
    {
    }

    public override int Type
    {
        get
        {
            return 6;
        }
    }
}
