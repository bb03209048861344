/// <summary>
/// The rarity of a dragon or an egg.
/// </summary>
public enum DragonType
{
	Invalid = -1,
	None = 0,
	Common = 1,
	Uncommon = 2,
	Rare = 3,
	Epic = 4
}
