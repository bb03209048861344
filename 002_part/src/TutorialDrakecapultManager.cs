/*
 * Tutorial manager that records progress at the kingdom start scene and registers retention local
 * notifications when it starts. When it ends, it only raises EndManager, and only if a handler is
 * subscribed.
 */
using UnityEngine;

public class TutorialDrakecapultManager : TutorialManagerBase
{

	protected override void EndTutorial ()
	{
		if (EndManager != null) {
			EndManager ();
		}
	}

	public override void StartTutorial ()
	{
		base.StartTutorial ();
		TutorialDataProgress tdp = new TutorialDataProgress ();
		tdp.SaveProgressAtMyKingdomStartScene ();
		TutorialMyKingdomLocalNotifications.Instance.AddForRetention ();
	}
}
