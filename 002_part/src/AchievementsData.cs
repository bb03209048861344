/*
 * Holds one achievement as filled from the backend through the DataSource attributes. The strings
 * default to empty, and isNew is optional and defaults to false.
 */
using System.Collections.Generic;

/// <summary>
/// An achievement of the game: its ids, the event it counts and its milestones.
/// </summary>
[System.Serializable]
public class AchievementsData : IContainer, IAchievementContainer
{
	[DataSource(DataSourceType.Backend, defaultValue = "")]
	protected string id;

	[DataSource(DataSourceType.Backend, defaultValue = "")]
	protected string identifier;

	[DataSource(DataSourceType.Backend, defaultValue = "")]
	protected string eventType;

	[DataSource(DataSourceType.Backend, defaultValue = false, optional = true)]
	protected bool isNew;

	[DataSource(DataSourceType.Backend)]
	protected List<MilestoneData> milestones = new List<MilestoneData>();

	public string Id
	{
		get { return id; }
	}

	public string Identifier
	{
		get { return identifier; }
	}

	public string EventType
	{
		get { return eventType; }
	}

	public bool IsNew
	{
		get { return isNew; }
	}

	/// <summary>
	/// The milestones are reachable only through IAchievementContainer. ConvertAll builds a new
	/// list on each read, so adding or removing items in it leaves the stored list unchanged.
	/// </summary>
	List<IAchievementMilestone> IAchievementContainer.Milestones
	{
		get { return milestones.ConvertAll<IAchievementMilestone>(m => m); }
	}

	public void OnDataPopulated()
	{
	}
}
