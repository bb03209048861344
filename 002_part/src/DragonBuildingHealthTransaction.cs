/// <summary>
/// Building-health transaction that passes the element id, health percentage and amounts to steal
/// unchanged to its base; type code 26.
/// </summary>
public class DragonBuildingHealthTransaction : BuildingHealthTransaction
{
    public DragonBuildingHealthTransaction(string elementId, float healthPercentage, ResourceAmountContainer amountsToSteal)
        : base(elementId, healthPercentage, amountsToSteal)
    {
    }

    public override int Type
    {
        get
        {
            return 26;
        }
    }
}
