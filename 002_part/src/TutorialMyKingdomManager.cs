/*
 * Ends by saving tutorial data and then raising EndManager if anyone subscribed.
 */
using UnityEngine;

public class TutorialMyKingdomManager : TutorialManagerBase
{
	protected override void EndTutorial ()
	{
		Locator.TutorialDataManager.SaveData();
		if ( EndManager != null ){
			EndManager();
		}
	}
}
