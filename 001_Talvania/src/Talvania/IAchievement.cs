namespace Talvania
{
    /// <summary>
    /// One milestone of an achievement. Identifier is the achievement's id in the game's data, the
    /// same for all its milestones; Id is the milestone's own id in the gaming network.
    /// </summary>
    public interface IAchievement
    {
        string Identifier { get; }

        string Id { get; }

        string Name { get; }

        int Progress { get; set; }

        int Goal { get; }

        /// <summary>
        /// True once the progress reaches the goal.
        /// </summary>
        bool IsUnlocked { get; }

        bool IsClaimed { get; }

        IAchievementReward GameReward { get; }
    }
}
