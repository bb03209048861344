/*
 * Keeps a blocking building's connections in step with where it stands. The connections are
 * created on load, set up on selection, refreshed every frame while the building is dragged, and
 * removed before an upgrade.
 */
using System.Xml.Serialization;

public abstract class PlaceableBlockingBuilding : PlaceableBuildingBase
{
    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        BasicBuildingInfo.BlockingBuildingConnections = new BlockingBuildingConnections(BasicBuildingInfo);
    }

    public override void OnSelected()
    {
        base.OnSelected();
        TownManager.Instance.InitializeSelectedBlockingBuildings(BasicBuildingInfo);
    }

    public override void EndRelocation()
    {
        base.EndRelocation();

        // If relocation ended in an invalid spot, the flag is forced back to valid before
        // refreshing, so the connections are recomputed for a valid placement.
        if (!WasInAValidLocationInLastCheck)
        {
            WasInAValidLocationInLastCheck = true;
            UpdateBlockingBuilding();
        }
    }

    protected override void Update()
    {
        base.Update();

        if (IsSelected && IsMoving)
        {
            UpdateBlockingBuilding();
        }
    }

    private void UpdateBlockingBuilding()
    {
        MyTownManager.Instance.UpdateBlockingBuildings(BasicBuildingInfo);
    }

    protected override void Upgrade()
    {
        TownManager.Instance.RemoveBlockingBuild(BasicBuildingInfo);
        base.Upgrade();
    }
}
