/*
 * Compares snapshots of achievement progress held as IUserAchievementContainer lists. One method
 * counts the containers that still have an unnotified milestone. The other looks up each current
 * entry by Identifier in the previous list and returns the entries whose progress or milestone
 * flags differ, using the two private equality helpers.
 */
using System.Collections.Generic;
public class AchievementDiferenceChecker
{
	/// <summary>
	/// Returns -1 for a null list, and otherwise the number of distinct containers with at least
	/// one false flag. Contains makes a container with several false flags count once.
	/// </summary>
	public int GetNonNotifiedAchievements (List<IUserAchievementContainer> currentUserData)
	{
		if (currentUserData == null) {
			return -1;
		}

		List<IUserAchievementContainer> list = new List<IUserAchievementContainer> ();
		foreach (IUserAchievementContainer userData in currentUserData) {
			//Check if all claimed milestones has been notified
			if (userData.ClaimedMilestones.Count > 0) {
				foreach (bool claimed in userData.ClaimedMilestones) {
					if (!claimed) {
						if (!list.Contains (userData)) {
							list.Add (userData);
						}
					}
				}
			}
		}
		return list.Count;
	}

	public List<IUserAchievementContainer> GetAchievementsWithDiferences (List<IUserAchievementContainer> currentUserData, List<IUserAchievementContainer> lastUserData)
	{
		List<IUserAchievementContainer> userAchievementWithDiferences = new List<IUserAchievementContainer> ();
		// If either list is null the result is empty. When an entry has no match in lastUserData,
		// Find returns null, which IsAchievementEqual treats as unequal, so new entries are
		// reported.
		if (currentUserData != null && lastUserData != null) {
			foreach (IUserAchievementContainer data in currentUserData) {
				if (!IsAchievementEqual (data, lastUserData.Find (x => x.Identifier == data.Identifier))) {
					userAchievementWithDiferences.Add (data);
				}
			}
		}
		return userAchievementWithDiferences;
	}

	private bool IsAchievementEqual (IUserAchievementContainer item1, IUserAchievementContainer item2)
	{
		if (item1 == null || item2 == null) {
			return false;
		}

		bool claimedIsEquals = IsBoolListEquals (item1.ClaimedMilestones, item2.ClaimedMilestones);
		bool progressIsEquals = item1.Progress == item2.Progress;
		return claimedIsEquals && progressIsEquals;
	}

	private bool IsBoolListEquals (List<bool
	> list1, List<bool
	> list2)
	{
		// Starts from the count check, so two empty lists compare as equal. Differing
		// counts also give false.
		bool isEqual = list1.Count == list2.Count;
		for (int i = 0; i < list1.Count; i++) {
			bool isEqualsCount = list1.Count == list2.Count;
			isEqual = isEqualsCount ? list1 [i] == list2 [i] : false;
			if (!isEqual) {
				break;
			}
		}

		return isEqual;
	}
}
