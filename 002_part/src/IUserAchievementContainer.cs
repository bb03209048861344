using System.Collections.Generic;

/// <summary>
/// The player's progress in one achievement, and which of its milestones are claimed.
/// </summary>
public interface IUserAchievementContainer
{
	string Identifier { get; }

	int Progress { get; }

	List<bool> ClaimedMilestones { get; }
}
