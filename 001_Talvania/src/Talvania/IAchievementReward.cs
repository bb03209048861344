namespace Talvania
{
    /// <summary>
    /// What claiming an achievement's milestone gives, and where it is given.
    /// </summary>
    public interface IAchievementReward
    {
        AchievementRewardType Type { get; }

        ResourceAmount Reward { get; }
    }
}
