/// <summary>
/// Why a recorded dragon moved, so a replay can play the move the same way.
/// </summary>
public enum MoveTroopType
{
	Troop,
	ATTACK,
	SpellForward,
	SpellBackward
}
