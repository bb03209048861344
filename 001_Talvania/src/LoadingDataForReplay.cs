/// <summary>
/// What a replay is played from: the two players, the defender's town, the attacker's troops and
/// the log of the raid's events.
/// </summary>
[System.Serializable]
public class LoadingDataForReplay
{
	public string replayId = string.Empty;
	public ReplayUserDataManager attackerData;
	public ReplayUserDataManager defenderData;
	public TownLoadingData townLoadingData;
	public TroopInstanceDescriptions troops = new TroopInstanceDescriptions();
	public ReplayLog log = new ReplayLog();
}
