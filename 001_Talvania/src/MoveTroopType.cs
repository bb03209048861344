/// <summary>
/// Why a recorded dragon moved, so a replay can play the move the same way. ATTACK is the
/// recorder's name for Troop: a move of the automatic movement, after a target.
/// </summary>
public enum MoveTroopType
{
	Troop,
	SpellForward,
	SpellBackward,

	ATTACK = Troop
}
