/// <summary>
/// On load, runs the friendly-building base loading first, then attaches
/// BlockingBuildingConnections built from the building's info.
/// </summary>
public abstract class FriendlyBlockingBuilding : FriendlyBuildingBase
{
    protected FriendlyBlockingBuilding()
    {
    }

    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        BasicBuildingInfo.BlockingBuildingConnections = new BlockingBuildingConnections(BasicBuildingInfo);
    }
}
