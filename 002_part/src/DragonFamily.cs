/// <summary>
/// The rider and dragon families. Each has its own town scene.
/// </summary>
public enum DragonFamily
{
	Invalid = -1,
	Fire = 0,
	Water = 1,
	Earth = 2,
	Air = 3
}
