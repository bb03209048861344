/// <summary>
/// What a time gate is waiting for. Several names are used for the dragons' breeding cooldown and
/// for their healing; each group is one value.
/// </summary>
public enum TimeGateType
{
	Upgrade,
	TROOP_UPGRADE,
	EGG_HATCH,
	Hunting,
	DragonSentryCooldown,
	Healing,
	BreedingCooldown,
	Boost,
	TroopSummoning,

	DragonHealing = Healing,
	BREEDING = BreedingCooldown,
	DragonBreeding = BreedingCooldown,
	DragonCooling = BreedingCooldown
}
