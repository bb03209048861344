/*
 * Holds the session-start answer as fields taken from the backend source, on top of the shared
 * game data container. Every field starts as an empty object or list, so none is null before it is
 * filled, and loot is the only one marked optional.
 */
using System.Collections.Generic;

/// <summary>
/// The answer to a session start: the player's data and kingdom, the game data the kingdom needs
/// to load, and the challenges.
/// </summary>
[System.Serializable]
public class SessionContainer : GameDataContainer
{
	[DataSource(DataSourceType.Backend)]
	public UserSessionInformationContainer userSessionInformation = new UserSessionInformationContainer();

	[DataSource(DataSourceType.Backend)]
	public KingdomLoadingData myKingdomData = new KingdomLoadingData();

	[DataSource(DataSourceType.Backend)]
	public UserTroopsLoadingData myTroopsData = new UserTroopsLoadingData();

	[DataSource(DataSourceType.Backend)]
	public DragonLoadingDataList myDragonsData = new DragonLoadingDataList();

	/// <summary>
	/// This is the only field marked optional, so the answer need not carry any loot.
	/// </summary>
	[DataSource(DataSourceType.Backend, optional = true)]
	public RaidLootContainer loot = new RaidLootContainer();

	[DataSource(DataSourceType.Backend)]
	public List<AchievementsData> achievementsData = new List<AchievementsData>();

	[DataSource(DataSourceType.Backend)]
	public List<UserAchievementsData> myAchievementsData = new List<UserAchievementsData>();

	[DataSource(DataSourceType.Backend)]
	public List<QuestsData> questsData = new List<QuestsData>();

	[DataSource(DataSourceType.Backend)]
	public List<DailyMissionContainer> missionsData = new List<DailyMissionContainer>();

	/// <summary>
	/// Despite its singular name, this is a list with the same element type as missionsData.
	/// </summary>
	[DataSource(DataSourceType.Backend)]
	public List<DailyMissionContainer> currentMission = new List<DailyMissionContainer>();
}
