/// <summary>
/// A kingdom to raid: its owner and its layout.
/// </summary>
public class EnemyKingdomContainer : IContainer
{
	[DataSource(DataSourceType.Backend)]
	public EnemyUserInformation enemyUserData = new EnemyUserInformation();

	[DataSource(DataSourceType.Backend)]
	public KingdomLoadingData enemyKingdomData = new KingdomLoadingData();

	[DataSource(DataSourceType.Backend, optional = true)]
	public RaidResourceAmountList myTownResources = new RaidResourceAmountList();

	[DataSource(DataSourceType.Backend, optional = true)]
	public RaidChestContainer chest = new RaidChestContainer();

	public RaidChestContainer Chest
	{
		get { return chest; }
	}

	/// <summary>
	/// The player's resources for the raid, with what the player's kingdom can hold of each; a
	/// resource not kept in buildings holds just what the player has.
	/// </summary>
	public ResourceContainerForRaid GetMyTownResources()
	{
		ResourceContainerForRaid resources = new ResourceContainerForRaid(null);
		foreach (RaidResourceAmount resource in myTownResources.list)
		{
			ResourceAmount amount = resource.GetResourceAmount();
			resources.UpdateCapacity(amount.resourceType, resource.Capacity > 0 ? resource.Capacity : amount.amount);
			resources.SetAmount(amount.resourceType, amount.amount);
		}
		return resources;
	}

	public void OnDataPopulated()
	{
	}
}
