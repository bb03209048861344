/// <summary>
/// The kind of an attacking unit. Ground troops fight in melee, so MELEE names the same kind.
/// </summary>
public enum TroopType
{
	Dragon,
	GROUND_TROOP,
	THIEF,

	MELEE = GROUND_TROOP
}
