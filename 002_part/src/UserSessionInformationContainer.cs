using System.Collections.Generic;

/// <summary>
/// The player's own data in a session answer: account, progress, rider, inbox, guild, mission
/// counters, the raid state of the kingdom and the resources kept outside buildings.
/// </summary>
[System.Serializable]
public class UserSessionInformationContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = "")]
	public string userId;

	[DataSource(DataSourceType.Backend, defaultValue = "")]
	public string userName;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int xp;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	public int honor;

	[DataSource(DataSourceType.Backend, defaultValue = DragonFamily.Invalid)]
	public DragonFamily riderFamily;

	[DataSource(DataSourceType.Backend)]
	public InboxContainer inbox = new InboxContainer();

	[DataSource(DataSourceType.Backend, optional = true)]
	public GuildMemberInformation guildData = new GuildMemberInformation();

	[DataSource(DataSourceType.Backend, optional = true)]
	public RaidHistoryContainer raidHistory = new RaidHistoryContainer();

	[DataSource(DataSourceType.Backend)]
	public MissionCountersContainer missionCounters = new MissionCountersContainer();

	[DataSource(DataSourceType.Backend)]
	public SessionStateContainer session = new SessionStateContainer();

	[DataSource(DataSourceType.Backend)]
	public DragonResourceAmountList resources = new DragonResourceAmountList();

	/// <summary>
	/// A new container on each call, holding the amount of each resource the server sent.
	/// </summary>
	public ResourceAmountContainer GetMyResource()
	{
		ResourceAmountContainer myResources = new ResourceAmountContainer();
		foreach (DragonResourceAmount resource in resources.list)
		{
			ResourceAmount amount = resource.GetResourceAmount();
			myResources.SetAmount(amount.resourceType, amount.amount);
		}

		return myResources;
	}

	public void OnDataPopulated()
	{
	}
}
