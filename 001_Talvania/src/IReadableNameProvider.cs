/// <summary>
/// Names of the game's resources, buildings, obstacles, troops and gizmos: plain names for logs and
/// saved data, localized names for the interface.
/// </summary>
public interface IReadableNameProvider
{
	string GetResourceName(int resourceType);

	string GetResourceNameForUI(int resourceType);

	/// <summary>
	/// The resource's code in the raid (PVP) payload.
	/// </summary>
	string GetResourceNameToPVPCodified(int resourceType);

	string GetBuildingName(int subtype);

	string GetBuildingNameForUI(int subtype);

	string GetBuildingDescription(int subtype);

	string GetObstacleName(int subtype);

	string GetObstacleNameForUI(int subtype);

	string GetTroopNameForUI(int subtype);

	string GetGizmoNameForUI(string gizmoName);
}
