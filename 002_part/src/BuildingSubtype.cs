/// <summary>
/// The kind of a kingdom building. It is stored as its int value and sent to the server by name.
/// The upper-case names are the older names of the same buildings.
/// </summary>
public enum BuildingSubtype
{
	Invalid = -1,
	NONE = Invalid,
	Castle = 0,
	DEFAULT = Castle,
	LumberMill = 1,
	LumberDepot = 2,
	IronMine = 3,
	IronDepot = 4,
	BrightsteelLab = 5,
	BrightsteelDepot = 6,
	DragonDen = 7,
	DragonNest = 8,
	SummoningPortal = 9,
	BootCamp = 10,
	BreedingTunnel = 11,
	MessHall = 12,
	GuildOracle = 13,
	GnomeChalet = 14,
	GNOMESITE_CHALETSOURCE = GnomeChalet,
	Boost = GnomeChalet,
	Wall = 15,
	DragonBarrier = 16,
	DRAGONSITE_BARRIER = DragonBarrier,
	Drakecapult = 17,
	GoblinSilo = 18,
	IcePillar = 19,
	DRAGONSITE_ICEPILLAR = IcePillar,
	InfernoRidge = 20,
	PolymorphTower = 21,
	DRAGONSITE_POLYMORPHTOWER = PolymorphTower,
	PowerTower = 22,
	DRAGONSITE_POWERTOWER = PowerTower,
	ShacklePeak = 23,
	DRAGONSITE_SHACKLEPEAK = ShacklePeak,
	SniperBarricade = 24,
	TrollTower = 25
}
