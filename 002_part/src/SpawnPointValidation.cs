/// <summary>
/// Whether a unit can be placed at a point of a raid, or why not.
/// </summary>
public enum SpawnPointValidation
{
	Valid,
	NoUnitsLeft,
	OutsideTheLevel,
	NextToABuilding
}
