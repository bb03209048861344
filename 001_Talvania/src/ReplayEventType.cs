/// <summary>
/// What a recorded replay event is.
/// </summary>
public enum ReplayEventType
{
	Damage,
	SpawnTroop,
	SpawnDragon,
	MoveTroop,
	MoveDragon,
	FireBreath,
	DragonSkill,
	RecoverHealth,
	ElvenTeleport,
	ShowCriticalMessage,
	PaladinHealAbility,
	DefenseBuildingWithSingleTarget,
	DisableBuilding,
	UnicornDisableBuilding
}
