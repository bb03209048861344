/// <summary>
/// A building of the player's town that holds resources. It keeps them in its own container,
/// filled from its saved state, whose capacity follows the building's level.
/// </summary>
public abstract class PlaceableResourceBuilding : PlaceableBuildingBase
{
    public ResourceContainerForMyTownBuilding Resources { get; private set; }

    public abstract ResourceAmountList GetStoredResourceAmountList(BuildingLoadingData data);

    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        Resources = new ResourceContainerForMyTownBuilding(BasicBuildingInfo);
        Resources.OnParentLoaded(GetStoredResourceAmountList(data as BuildingLoadingData), BasicInfo.NormalModel.transform);
    }

    /// <summary>
    /// The container's capacity grows with the new level.
    /// </summary>
    protected override void Upgrade()
    {
        base.Upgrade();
        Resources.UpdateCapacities(GetStoredResourceAmountList(BasicInfo.LoadingData as BuildingLoadingData));
    }
}
