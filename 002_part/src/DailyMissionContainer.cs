/// <summary>
/// A daily mission: what to do (its category, and for some the resource type), how much of it,
/// its state and its milestone.
/// </summary>
[System.Serializable]
public class DailyMissionContainer : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = "")]
	protected string identifier;

	[DataSource(DataSourceType.Backend, defaultValue = MissionCategory.Attack)]
	protected MissionCategory category;

	[DataSource(DataSourceType.Backend, defaultValue = "", optional = true)]
	protected string type = string.Empty;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	protected int amount;

	[DataSource(DataSourceType.Backend, defaultValue = MilestoneState.Acitve)]
	protected MilestoneState state;

	[DataSource(DataSourceType.Backend)]
	protected MilestoneData milestone = new MilestoneData();

	public string Identifier
	{
		get { return identifier; }
	}

	public MissionCategory Category
	{
		get { return category; }
	}

	public string Type
	{
		get { return type; }
	}

	public int Amount
	{
		get { return amount; }
	}

	public MilestoneState State
	{
		get { return state; }
		set { state = value; }
	}

	public MilestoneData Milestone
	{
		get { return milestone; }
	}

	public void Claim()
	{
		state = MilestoneState.Claimed;
	}

	public void OnDataPopulated()
	{
	}
}
