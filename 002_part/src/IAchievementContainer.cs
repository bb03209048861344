using System.Collections.Generic;

/// <summary>
/// An achievement of the game: its ids, the event it counts and its milestones.
/// </summary>
public interface IAchievementContainer
{
	string Id { get; }

	string Identifier { get; }

	string EventType { get; }

	/// <summary>
	/// True while the achievement is new to the player.
	/// </summary>
	bool IsNew { get; }

	List<IAchievementMilestone> Milestones { get; }
}
