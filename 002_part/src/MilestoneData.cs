/// <summary>
/// One step of a challenge (an achievement's milestone, a quest or a daily mission): the mark to
/// reach and the resources its claim gives.
/// </summary>
[System.Serializable]
public class MilestoneData : IContainer, IAchievementMilestone
{
	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	protected int mark;

	[DataSource(DataSourceType.Backend)]
	protected DragonResourceAmount reward = new DragonResourceAmount();

	[DataSource(DataSourceType.Backend, defaultValue = "", optional = true)]
	protected string identifierGP;

	[DataSource(DataSourceType.Backend, defaultValue = 0, optional = true)]
	protected int rewardInGCPoints;

	[DataSource(DataSourceType.Backend, defaultValue = 0, optional = true)]
	protected int rewardInGPPoints;

	public int Mark
	{
		get { return mark; }
	}

	public ResourceAmount RewardAmount
	{
		get { return reward.GetResourceAmount(); }
	}

	public string IdentifierGP
	{
		get { return identifierGP; }
	}

	public int RewardInGCPoints
	{
		get { return rewardInGCPoints; }
	}

	public int RewardInGPPoints
	{
		get { return rewardInGPPoints; }
	}

	public void OnDataPopulated()
	{
	}
}
