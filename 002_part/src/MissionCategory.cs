/// <summary>
/// What a daily mission counts.
/// </summary>
public enum MissionCategory
{
	Attack,
	Collect,
	Destroy,
	Hatch,
	Sacrifice,
	Snatch,
	Steal,
	Win
}
