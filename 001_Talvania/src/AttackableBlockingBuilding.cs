/// <summary>
/// A wall of the enemy town: it joins the walls next to it when loaded, and the town rebuilds the
/// joins around it when it falls.
/// </summary>
public abstract class AttackableBlockingBuilding : AttackableBuildingBase
{
    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        BasicBuildingInfo.BlockingBuildingConnections = new BlockingBuildingConnections(BasicBuildingInfo);
    }

    protected override void OnDead()
    {
        EnemyTownManager.Instance.OnBlockingDestroy(BasicBuildingInfo);
        base.OnDead();
    }
}
