/// <summary>
/// The resources of a kingdom. The int value is the slot of the resource in the resource
/// containers (0 to 5).
/// </summary>
public enum ResourceType
{
	Invalid = -1,
	Lumber = 0,
	Iron = 1,
	Brightsteel = 2,
	Amber = 3,
	Essence = 4,
	DragonEssence = Essence,
	Undefined = 6
}
