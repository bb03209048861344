/// <summary>
/// Has the same base and components as the building time-gate skip, but uses type code 16.
/// </summary>
public class DragonSkipTrainingTransaction : SkipBuildingTimeGateTransaction
{
    public DragonSkipTrainingTransaction(string elementId) : base(elementId)
    {
    }

    public override int Type
    {
        get
        {
            return 16;
        }
    }
}
