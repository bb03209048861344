/// <summary>
/// A unit taken into a raid, as the raid spawns it: its id, subtype and level, and whether it is
/// used up once deployed.
/// </summary>
public interface ITroopAtEnemyKingdomLoadingData
{
	string Id { get; }

	int SubtypeAsInt { get; }

	bool IsConsumableUnit { get; }

	int Level { get; }
}
