/// <summary>
/// How a dragon in a raid is driven: by itself, by the player, or not at all once dead.
/// </summary>
public enum DragonMode
{
	Automatic,
	Manual,
	Death
}
