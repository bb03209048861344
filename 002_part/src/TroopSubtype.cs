/// <summary>
/// The kind of a ground troop. It is stored as its int value and sent to the server by name.
/// </summary>
public enum TroopSubtype
{
	Invalid = -1,
	Pikeman = 0,
	Paladin = 1,
	DwarvenRifleman = 2,
	ElvenSorceress = 3,
	Treant = 4,
	Unicorn = 5,
	Yeti = 6,
	AirElemental = 7,
	EarthElemental = 8,
	FireElemental = 9,
	WaterElemental = 10,
	SmallEarthElemental = 11
}
