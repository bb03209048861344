/// <summary>
/// What an attacking unit does. Attacker names the melee attackers that keep a raid going.
/// </summary>
public enum TroopAbilityType
{
	NO_ABILITY,
	MELEE_ATTACK,
	Flying,

	Attacker = MELEE_ATTACK
}
