/// <summary>
/// An achievement with one milestone is OneTime, one with more is Progresive.
/// </summary>
public enum AchievementType
{
	OneTime,
	Progresive
}
