/*
 * Reads achievement definitions and user achievement records from the ChallengesData behind
 * Locator on every access. It hands them to two consumers. The achievement UI gets both lists
 * upcast to their interfaces. The gaming network gets the IAchievement objects parsed from each
 * definition paired with its matching user record.
 */
using System.Collections.Generic;
using Talvania;

public class AchievementsBridge
{

	private ChallengesData ChallengesData {
		get {
			return Locator.ChallengesData as ChallengesData;
		}
	}

	private List<AchievementsData> gameAchievements {
		get {
			return ChallengesData.GameAchievements;
		}
	}

	private List<UserAchievementsData> userAchievements {
		get {
			return ChallengesData.UserAchievements;
		}
	}

	public void FeedUI ()
	{
		if (gameAchievements != null) {
			List<IAchievementContainer> achievements = gameAchievements.ConvertAll<IAchievementContainer> (delegate (AchievementsData x) {
				return x;
			});

			List<IUserAchievementContainer> userAchievement = userAchievements.ConvertAll<IUserAchievementContainer> (delegate (UserAchievementsData x) {
				return x;
			});

			Locator.UIForMyTown.ServiceLocator.GetService<UIAchievement> ().Setup (achievements, userAchievement);
		}
	}

	public void FeedAchievementSystem ()
	{
		if (gameAchievements != null) {

			GamingNetwork gk = Locator.GamingNetwork;

			AchievementDataParser dataParser = new AchievementDataParser ();

			foreach (AchievementsData data in gameAchievements) {

				// Null when the user has no record with this id; the parser receives it as it is.
				UserAchievementsData userAchievement = FindUserAchievement (data.Id, userAchievements);

				List<IAchievement> progressList = dataParser.ParseAchievement (data, userAchievement);

				foreach (IAchievement achievement in progressList) {
					gk.RegisterAchievement (achievement);
				}
			}
		} else {
			Talvania.Utils.Logger.Log ("Cannot find game achievements information", Talvania.Utils.DebugLogType.Achievement);
		}
	}

	private UserAchievementsData FindUserAchievement (string id, List<UserAchievementsData> dataList)
	{
		// List.Find returns null when no entry matches.
		return dataList.Find (delegate (UserAchievementsData d) {
			return d.Identifier == id;
		});
	}
}
