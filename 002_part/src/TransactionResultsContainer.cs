using System.Collections.Generic;

/// <summary>
/// What the server sends back for a transaction report: new inbox messages, and the achievements,
/// quests, missions and mission counters as they stand after the transactions.
/// </summary>
public class TransactionResultsContainer : IContainer
{
	[DataSource(DataSourceType.Backend)]
	public InboxContainer newInboxMessages = new InboxContainer();

	[DataSource(DataSourceType.Backend)]
	public List<UserAchievementsData> myAchievementsData = new List<UserAchievementsData>();

	[DataSource(DataSourceType.Backend)]
	public List<QuestsData> questsData = new List<QuestsData>();

	[DataSource(DataSourceType.Backend)]
	public List<DailyMissionContainer> missionsData = new List<DailyMissionContainer>();

	[DataSource(DataSourceType.Backend)]
	public MissionCountersContainer missionCounters = new MissionCountersContainer();

	public void OnDataPopulated()
	{
	}
}
