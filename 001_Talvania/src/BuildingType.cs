/// <summary>
/// The kind of a building as the troops and dragons of a raid see it, used to pick their targets.
/// </summary>
public enum BuildingType
{
	Defensive,
	Wall,
	Generator,
	RESEARCH_BUILDING
}
