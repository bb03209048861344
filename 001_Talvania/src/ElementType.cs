/// <summary>
/// What a placed or attackable element is. The upper-case names are the replay classes' names for
/// the same kinds.
/// </summary>
public enum ElementType
{
	Building,
	BuildingUnderConstruction,
	Troop,

	BUILDING = Building,
	BUILDING_UNDER_CONSTRUCTION = BuildingUnderConstruction
}
