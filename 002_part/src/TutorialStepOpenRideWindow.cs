/*
 * Button-press step that, 0.1 seconds after ending, finds the single-player map in the raid window
 * and sets its level name to the tutorial's single-player name key.
 */
using UnityEngine;

public class TutorialStepOpenRideWindow : TutorialStepButtonPress
{
	protected override void EndStep ()
	{
		Invoke (Helpers.NameOf (ChangeName), 0.1f);
		base.EndStep ();
	}

	void ChangeName(){
		UIGoToRaidWindow window = Locator.UIForMyTown.ServiceLocator.GetService<UIGoToRaidWindow>();
		UISingleplayerMapManager singlePlayerMap = window.GetComponentInChildren<UISingleplayerMapManager> ();
		singlePlayerMap.SetNameLevel (TutorialInformation.Instance.KeySinglePlayerName);
	}
}
