/// <summary>
/// A dragon's stats at one level.
/// </summary>
public interface IDragonDataPerLevel
{
	int Level { get; }

	int MaxHitPoints { get; }
}
