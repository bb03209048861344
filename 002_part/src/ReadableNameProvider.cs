/// <summary>
/// Names of the dragon game's resources, buildings, obstacles, troops and gizmos. The plain names
/// are the enum names; the interface's names are the localized copies of "PREFIX_" + enum name.
/// </summary>
public class ReadableNameProvider : IReadableNameProvider
{
	private const string RESOURCE_NAME_KEY = "RESOURCE_NAME_";
	private const string BUILDING_NAME_KEY = "BUILDING_NAME_";
	private const string BUILDING_DESCRIPTION_KEY = "BUILDING_DESC_";
	private const string OBSTACLE_NAME_KEY = "OBSTACLE_NAME_";
	private const string TROOP_NAME_KEY = "TROOP_NAME_";
	private const string GIZMO_NAME_KEY = "GIZMO_NAME_";

	public string GetResourceName(int resourceType)
	{
		return ((ResourceType)resourceType).ToString();
	}

	public string GetResourceNameForUI(int resourceType)
	{
		return UITools.GetLocalizedCopy(RESOURCE_NAME_KEY + GetResourceName(resourceType));
	}

	/// <summary>
	/// The raid payload names a resource by its slot number.
	/// </summary>
	public string GetResourceNameToPVPCodified(int resourceType)
	{
		return resourceType.ToString();
	}

	public string GetBuildingName(int subtype)
	{
		return ((BuildingSubtype)subtype).ToString();
	}

	public string GetBuildingNameForUI(int subtype)
	{
		return UITools.GetLocalizedCopy(BUILDING_NAME_KEY + GetBuildingName(subtype));
	}

	public string GetBuildingDescription(int subtype)
	{
		return UITools.GetLocalizedCopy(BUILDING_DESCRIPTION_KEY + GetBuildingName(subtype));
	}

	public string GetObstacleName(int subtype)
	{
		return ((ObstacleSubtype)subtype).ToString();
	}

	public string GetObstacleNameForUI(int subtype)
	{
		return UITools.GetLocalizedCopy(OBSTACLE_NAME_KEY + GetObstacleName(subtype));
	}

	public string GetTroopNameForUI(int subtype)
	{
		return UITools.GetLocalizedCopy(TROOP_NAME_KEY + ((TroopSubtype)subtype).ToString());
	}

	public string GetGizmoNameForUI(string gizmoName)
	{
		return UITools.GetLocalizedCopy(GIZMO_NAME_KEY + gizmoName);
	}
}
