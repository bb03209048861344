/// <summary>
/// Enemy-town building container whose capacity for a resource is the parent building's listed
/// amount of that resource.
/// </summary>
public class ResourceContainerForEnemyTownBuilding : ResourceContainerForBuilding
{
    public ResourceContainerForEnemyTownBuilding(BasicBuildingInfo parent) : base(parent) {}
    
    protected override int GetBuildingCapacity(int resourceType, ResourceAmountList parentResourceAmounts)
    {
        return parentResourceAmounts.GetAmount(resourceType);
    }
}
