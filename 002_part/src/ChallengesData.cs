using System.Collections.Generic;

/// <summary>
/// The player's challenges: the game's achievements and the player's progress in them, the quests
/// and the daily missions. The kingdom sets them when it loads; the server's answers refresh them.
/// </summary>
public class ChallengesData : IChallengesData
{
	public List<AchievementsData> GameAchievements { get; set; }

	public List<UserAchievementsData> UserAchievements { get; set; }

	public QuestManager QuestManager { get; set; }

	public DailyMissionManager DailyMissions { get; set; }
}
