/*
 * Summoning-portal tutorial manager. On end it logs, saves tutorial data, and then raises
 * EndManager if subscribed, so the controller can start the next manager.
 */
using UnityEngine;
using Talvania.Utils;

public class TutorialSummoningPortalManager : TutorialManagerBase
{
	private MyKingdomManagerBase MyKingdom{
		get{
			return MyKingdomManagerBase.Instance;
		}
	}

	protected override void EndTutorial ()
	{
		Logger.Log("Tutorial '" + name + "' is over.", this, DebugLogType.TUTORIAL);
		Locator.TutorialDataManager.SaveData();
		if (EndManager != null) {
			EndManager();
		}
	}

}
