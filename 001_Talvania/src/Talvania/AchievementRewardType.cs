namespace Talvania
{
    /// <summary>
    /// Where an achievement's reward is given: in the gaming network, or in this game.
    /// </summary>
    public enum AchievementRewardType
    {
        GamingNetwork,
        GifttopiaGame
    }
}
