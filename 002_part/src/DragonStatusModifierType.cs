/// <summary>
/// A temporary change to a dragon's status in a raid, added by spells and defences.
/// </summary>
public enum DragonStatusModifierType
{
	ReceivedDamageMultiplier,
	ProducedDamageIncrementPct,
	MovementSpeedMultiplier,
	Frozen,
	DeadDisallowed,
	Untargetable
}
