/// <summary>
/// The state of a raid. Running and Attacking name the fight in progress, Win and Victory its won
/// end.
/// </summary>
public enum AttackState
{
	StartUp,
	PreRaid,
	Running,
	Continuing,
	Win,
	Lose,
	Idle,

	Attacking = Running,
	Victory = Win
}
