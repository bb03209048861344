using System.Collections.Generic;

/// <summary>
/// The answer to a session start: the player's data and kingdom, and the game data the kingdom
/// needs to load (buildings, obstacles, decorations, troops, dragons, store, gizmos, challenges and
/// the calculation parameters).
/// </summary>
[System.Serializable]
public class SessionContainer : IContainer
{
	[DataSource(DataSourceType.Backend)]
	public UserSessionInformationContainer userSessionInformation = new UserSessionInformationContainer();

	[DataSource(DataSourceType.Backend)]
	public KingdomLoadingData myKingdomData = new KingdomLoadingData();

	[DataSource(DataSourceType.Backend)]
	public UserTroopsLoadingData myTroopsData = new UserTroopsLoadingData();

	[DataSource(DataSourceType.Backend)]
	public DragonLoadingDataList myDragonsData = new DragonLoadingDataList();

	[DataSource(DataSourceType.Backend, optional = true)]
	public RaidLootContainer loot = new RaidLootContainer();

	[DataSource(DataSourceType.Backend)]
	public DragonBuildingDataCollection buildingsData = new DragonBuildingDataCollection();

	[DataSource(DataSourceType.Backend)]
	public ObstaclesDataCollection obstaclesData = new ObstaclesDataCollection();

	[DataSource(DataSourceType.Backend)]
	public DecorationDataCollection decorationsData = new DecorationDataCollection();

	[DataSource(DataSourceType.Backend)]
	public DragonTroopsDataCollection troopsData = new DragonTroopsDataCollection();

	[DataSource(DataSourceType.Backend)]
	public DragonDataCollectionContainer dragonInformation = new DragonDataCollectionContainer();

	[DataSource(DataSourceType.Backend)]
	public StoreData storeData = new StoreData();

	[DataSource(DataSourceType.Backend)]
	public GizmosDataCollectionContainer gizmosData = new GizmosDataCollectionContainer();

	[DataSource(DataSourceType.Backend)]
	public List<AchievementsData> achievementsData = new List<AchievementsData>();

	[DataSource(DataSourceType.Backend)]
	public List<UserAchievementsData> myAchievementsData = new List<UserAchievementsData>();

	[DataSource(DataSourceType.Backend)]
	public List<QuestsData> questsData = new List<QuestsData>();

	[DataSource(DataSourceType.Backend)]
	public List<DailyMissionContainer> missionsData = new List<DailyMissionContainer>();

	[DataSource(DataSourceType.Backend)]
	public List<DailyMissionContainer> currentMission = new List<DailyMissionContainer>();

	[DataSource(DataSourceType.Backend)]
	public CalculationParameters calculationParameters = new CalculationParameters();

	public void OnDataPopulated()
	{
	}
}
