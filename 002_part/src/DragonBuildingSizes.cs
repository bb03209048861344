/// <summary>
/// Looks up a building's size by subtype name through BuildingSubtypeUtils; unknown names or
/// unlisted subtypes throw.
/// </summary>
public class DragonBuildingSizes
{
    public static int GetBuildingSize(string buildingSubType)
    {
        BuildingSubtype subtypeFromString = BuildingSubtypeUtils.GetSubtypeFromString(buildingSubType);
        return BuildingSubtypeUtils.buildingSizes[subtypeFromString];
    }
}
