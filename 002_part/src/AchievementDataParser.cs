/*
 * Turns one achievement definition plus the player's optional record into a list of achievements,
 * one per milestone. ParseAchievement walks the milestones with a 1-based index that feeds the
 * name and id, while the claim lookup uses the 0-based position. Progress is capped per milestone,
 * and the id and point reward depend on the running platform.
 */
using System;
using System.Collections.Generic;
using Talvania;
using UnityEngine;

public class AchievementDataParser
{
    public List<IAchievement> ParseAchievement(IAchievementContainer container, IUserAchievementContainer userContainer)
    {
        List<IAchievement> results = new List<IAchievement>();

        // Numbering is one-based. With three milestones on container id "x", the names become
        // "x1", "x2" and "x3"; a single milestone keeps plain "x".
        var milestoneIndex = 1;
        foreach (var milestoneData in container.Milestones)
        {
            var name = GetAchievementName(container.Id, container.Milestones.Count, milestoneIndex, milestoneData);
            var id = GetAchievementId(container.Id, container.Milestones.Count, milestoneIndex, milestoneData);
            var serverId = container.Identifier;
            var progress = GetAchievementProgress(userContainer, milestoneData, milestoneIndex);

            // The claimed list is zero-based, so the index is shifted down by one here.
            var achievement = CreateAchievement(name, id, serverId, container.EventType, milestoneData, progress,
                milestoneIndex, IsClaimed(milestoneIndex -1, userContainer));

            results.Add(achievement);

            milestoneIndex++;
        }

        return results;
    }

    /// <summary>
    /// A missing record, or a position past the end of the claimed list, counts as not claimed.
    /// </summary>
    private bool IsClaimed(int milestoneIndex, IUserAchievementContainer userData)
    {
        if (userData != null && milestoneIndex < userData.ClaimedMilestones.Count)
            return userData.ClaimedMilestones[milestoneIndex];
        return false;
    }

    /// <summary>
    /// Returns the player's progress capped at this milestone's mark: progress 7 against marks 5
    /// and 10 gives 5 and 7. No record gives 0.
    /// </summary>
    private int GetAchievementProgress(IUserAchievementContainer user, IAchievementMilestone milestone, int currentIdx)
    {
        if (user == null)
            return 0;

        if (user.Progress < milestone.Mark)
        {
            return user.Progress;
        }
        else
        {
            return milestone.Mark;
        }
    }

    private string GetAchievementId(string idPrefix, int totalMilestones, int currentMilestoneIdx, IAchievementMilestone milestoneData)
    {
        // On Android the milestone's own IdentifierGP is used unchanged; other platforms build the
        // id the same way as the name.
        if (Application.platform == RuntimePlatform.Android)
        {
            return milestoneData.IdentifierGP;
        }
        else
        {
            return totalMilestones > 1 ? idPrefix + currentMilestoneIdx : idPrefix;
        }
    }

    private string GetAchievementName(string idPrefix, int totalMilestones, int currentMilestoneIdx, IAchievementMilestone milestoneData)
    {
        return totalMilestones > 1 ? idPrefix + currentMilestoneIdx : idPrefix;
    }

    private IAchievement CreateAchievement(string name, string id, string identifier, string eventType, IAchievementMilestone milestone, int currentProgress, int idx,
        bool isClaimed)
    {
        IAchievementReward gameReward = GetGameReward(milestone.RewardAmount);
        IAchievementReward gnReward = GetGamingNetworkReward(milestone);

        IAchievement result = new Achievement(name, id, identifier, eventType, currentProgress, milestone.Mark, gameReward, gnReward, isClaimed);
        return result;
    }

    private AchievementReward GetGamingNetworkReward(IAchievementMilestone milestone)
    {
        // iPhone builds take RewardInGCPoints and every other platform takes RewardInGPPoints; the
        // points are stored with resource type Undefined.
        int pointReward = Application.platform == RuntimePlatform.IPhonePlayer
            ? milestone.RewardInGCPoints
            : milestone.RewardInGPPoints;
        var result = new AchievementReward(AchievementRewardType.GamingNetwork, new ResourceAmount(ResourceType.Undefined, pointReward));
        return result;
    }

    private IAchievementReward GetGameReward(ResourceAmount reward)
    {
        return new AchievementReward(AchievementRewardType.GifttopiaGame, reward);
    }

}
