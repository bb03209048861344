using System.Collections.Generic;

/// <summary>
/// The player's progress in one achievement, and which of its milestones are claimed.
/// </summary>
[System.Serializable]
public class UserAchievementsData : IContainer, IUserAchievementContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = "")]
	protected string identifier;

	[DataSource(DataSourceType.Backend, defaultValue = 0)]
	protected int progress;

	[DataSource(DataSourceType.Backend, optional = true)]
	protected List<bool> claimedMilestones = new List<bool>();

	public string Identifier
	{
		get { return identifier; }
	}

	public int Progress
	{
		get { return progress; }
	}

	public List<bool> ClaimedMilestones
	{
		get { return claimedMilestones; }
	}

	public void OnDataPopulated()
	{
	}
}
