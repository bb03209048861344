/// <summary>
/// The game data a kingdom needs before the player has one of their own (the tutorial): building,
/// obstacle, decoration, troop and dragon data, the store, the gizmos and the calculation
/// parameters.
/// </summary>
[System.Serializable]
public class GameDataContainer : IContainer
{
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
	public CalculationParameters calculationParameters = new CalculationParameters();

	public void OnDataPopulated()
	{
	}
}
