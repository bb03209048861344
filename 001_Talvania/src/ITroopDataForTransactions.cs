/// <summary>
/// The game data of a troop type that troop transactions need: its space, training time, the
/// resources it is summoned and upgraded with and its stats per level.
/// </summary>
public interface ITroopDataForTransactions
{
	int Subtype { get; }

	int SpaceInTroopContainer { get; }

	int TimeInCreationQueueInSeconds { get; }

	int CreationResourceType { get; }

	int UpgradeResourceType { get; }

	int LevelCount { get; }

	TroopsLevelData GetDataForLevel(int level);
}
