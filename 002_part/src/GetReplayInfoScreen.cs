/*
 * One second after start, asks the replay persistence manager for the replay whose id LevelLoader
 * holds, then either loads the replay scene or shows a retry message.
 */
using System;
using UnityEngine;

public class GetReplayInfoScreen : MonoBehaviour
{
	void Start() 
	{
		// Invoke takes the method name as a string, derived here from the delegate.
		this.Invoke(Helpers.NameOf(new Action(this.LoadReplayScene)), 1.0f);
    }

	private void LoadReplayScene()
	{
		string replayId = LevelLoader.Instance.DataForReplay.replayId;
		Locator.ReplaysPersistanceManager.LoadReplay(replayId, this.OnLoadReplay);
	}

	private void OnLoadReplay(IReplayContainer iReplayContainer)
	{
		ReplayContainer replay = (ReplayContainer)iReplayContainer;
		// A null container means the replay could not be loaded.
		if (replay == null)
		{
			this.OnErrorGetReplay();
		}
		else 
		{
			LevelLoader.Instance.LoadReplaySceneAfterGettingInfo(replay.CreateLoadingData());
		}
	}

	private void OnErrorGetReplay()
	{
		DragonHelpers.ShowRetryMessage("ERROR_GET_REPLAY_TITLE", "ERROR_GET_REPLAY_DESC", "HUD_MYKINGDOM_BTN_GOBACK");
	}
}
