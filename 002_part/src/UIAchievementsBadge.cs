/*
 * Badge that counts achievements not yet notified, refreshed whenever the transactions service
 * reports achievement updates.
 */
using System.Collections.Generic;

public class UIAchievementsBadge : UIBadge 
{
	private AchievementDiferenceChecker diferenceChecker = new AchievementDiferenceChecker();

	protected override int NonNotifiedElements {
		get {
			int nonNotifiedElements = 0;
			// Missing achievement data yields zero, which leaves the badge count at 0.
			if ( diferenceChecker != null && CurrentUserData != null ){
				nonNotifiedElements= diferenceChecker.GetNonNotifiedAchievements (CurrentUserData);
			}
			return nonNotifiedElements;
		}
	}
	
	private List<IUserAchievementContainer> CurrentUserData {
		get {
			if ( ChallengesData.UserAchievements == null){
				return null;
			}
            // Builds a new list on each read, cast to the container interface that the checker
            // takes.
            return ChallengesData.UserAchievements.ConvertAll( c => (IUserAchievementContainer)c );		
		}
	}

	private void Awake ()
	{
        Locator.Transactions.AchievementsUpdated +=  UpdateNotified;
	}	
}
