/*
 * Gaming network that copies each user achievement's progress, read from ChallengesData through
 * Locator, onto the registered achievement with the same identifier. It logs each match and
 * reports an error for any identifier it cannot find.
 */
using UnityEngine;
using System.Collections.Generic;
using Talvania;

public class DragonGamingNetwork : GamingNetwork
{
	public DragonGamingNetwork (IGamingNetworkAdapter adapter)
		: base(adapter)
	{
	}

	private List<UserAchievementsData> CurrentUserData {
		get {
			ChallengesData data = Locator.ChallengesData as ChallengesData;
			return data.UserAchievements;
		}
	}

	public override void UpdateAchievementsProgress ()
	{
		if (CurrentUserData != null) {
			foreach (var item in CurrentUserData) {
				var achievement = this.Find (item.Identifier);
				if (achievement != null) {
					Talvania.Utils.Logger.Log ("Found " + item.Identifier + " with progress " + item.Progress, Talvania.Utils.DebugLogType.Achievement);
					achievement.Progress = item.Progress;
				} else {
					Debug.LogError ("Cannot find " + item.Identifier + " with progress " + item.Progress);
				}
			}
		}
	}
}
