/*
 * Last tutorial manager. On start it records progress at the kingdom finish scene. On end it flags
 * the tutorial as just finished, saves tutorial data, tracks completion, deletes the retention
 * notifications, and loads the start-session scene instead of raising EndManager.
 */
using UnityEngine;

public class TutorialFinishMyKingdomManager : TutorialManagerBase
{
	public override void StartTutorial ()
	{
		base.StartTutorial ();
		TutorialDataProgress tdp = new TutorialDataProgress ();
		tdp.SaveProgressAtMyKingdomFinishScene ();
	}

    protected override void EndTutorial()
    {
        PlayerPrefs.SetInt(TutorialKeysCollections.Instance.KEY_WAS_TUTORIAL_JUST_FINISHED, 1);
        Locator.TutorialDataManager.SaveData();
        TrackEndTutorial();
		TutorialMyKingdomLocalNotifications.Instance.DeleteRetention ();
		DragonLevelLoader.Instance.LoadStartSessionScene();  
    }

    void TrackEndTutorial()
    {
        // Replaces the inherited tracker field, including any tracker created at the first
        // tutorial step.
        tracker = new TrackerForTutorial(Locator.TrackingAPI);
		tracker.Finish ();
    }
}
