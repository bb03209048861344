/*
 * Counts how many achievements a player has fully completed. Each definition's Id is matched to a
 * user record's Identifier, and the record's progress is compared against every milestone mark.
 */
using System;
using System.Collections.Generic;
using Talvania;
using UnityEngine;
using System.Linq;


public class AchievementDataParserForUI
{
    private const string NAME_PREFIX_KEY = "ACHIEVEMENT_NAME_";
    private const string DESC_PREFIX_KEY = "ACHIEVEMENT_DESC_";

    public int CountCompleted(List<IAchievementContainer> gameAchievements, List<IUserAchievementContainer> userAchievements)
    {
        var completed = 0;
        // No user data means nothing is completed.
        if (userAchievements == null)
        {
            return completed;
        }

        foreach (var gameAchievement in gameAchievements)
        {
            var user = userAchievements.Find(a => a.Identifier == gameAchievement.Id);
            if (user != null)
            {
                var count = CountCompletedMilestones(gameAchievement, user.Progress);
                // An achievement is complete only when every milestone is reached, so a definition
                // with no milestones counts as soon as a matching record exists.
                if (count == gameAchievement.Milestones.Count)
                {
                    completed++;
                }
            }
        }

        return completed;
    }

    public int CountCompletedMilestones(IAchievementContainer gameAchievement, int userProgress)
    {
        int count = 0;
        // A milestone counts as reached when its mark is at or below the progress.
        foreach (var m in gameAchievement.Milestones)
            if (m.Mark <= userProgress)
            {
                count++;
            }

        return count;
    }
}
