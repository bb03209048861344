/// <summary>
/// A quest of the player's quest line, with its state and its milestone.
/// </summary>
[System.Serializable]
public class QuestsData : IContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = "")]
	protected string identifier;

	[DataSource(DataSourceType.Backend, defaultValue = MilestoneState.Acitve)]
	protected MilestoneState state;

	[DataSource(DataSourceType.Backend)]
	protected MilestoneData milestone = new MilestoneData();

	public string Identifier
	{
		get { return identifier; }
	}

	public MilestoneState State
	{
		get { return state; }
	}

	public MilestoneData Milestone
	{
		get { return milestone; }
	}

	public void Active()
	{
		state = MilestoneState.Acitve;
	}

	public void Claim()
	{
		state = MilestoneState.Claimed;
	}

	public void OnDataPopulated()
	{
	}
}
