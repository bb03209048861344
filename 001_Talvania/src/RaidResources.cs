/// <summary>
/// Keeps two resource tallies for a raid. Add grows the available pool, while Steal records the
/// same amount as stolen and subtracts it from available, so each steal moves resources between the
/// pools. Per-type getters read either pool.
/// </summary>
public class RaidResources
{
    private ResourceAmountContainer availableResources = new ResourceAmountContainer();
    private ResourceAmountContainer stolenResources = new ResourceAmountContainer();

    public void Add(ResourceAmountContainer resources)
    {
        availableResources.Add(resources);
    }

    public void Steal(ResourceAmountContainer resources)
    {
        stolenResources.Add(resources);
        availableResources.Subtract(resources);
    }

    public int GetAvailableAmount(int resourceType)
    {
        return availableResources.GetAmount(resourceType);
    }

    public int GetStolenAmount(int resourceType)
    {
        return stolenResources.GetAmount(resourceType);
    }
}
