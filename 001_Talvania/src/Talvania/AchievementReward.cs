/*
 * Holds an achievement reward's type and resource amount, set once by the constructor and
 * read-only from outside.
 */
using UnityEngine;

namespace Talvania
{
    public class AchievementReward : IAchievementReward
    {
        public AchievementRewardType Type { get; private set; }
        public ResourceAmount Reward { get; private set; }

        public AchievementReward(AchievementRewardType type, ResourceAmount reward)
        {
            Type = type;
            Reward = reward;
        }
    }
}
