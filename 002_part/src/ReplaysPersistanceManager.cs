/*
 * Saves and loads replays when the build enables them. Saving encodes the recorded raid with
 * ReplayEncoder and hands it to the persister under a new id. Loading asks the persister for the
 * text and decodes it with ReplayDecoder before invoking the caller's delegate.
 */
using UnityEngine;
using System;
using Talvania.Utils;

public class ReplaysPersistanceManager : MonoBehaviour, IReplaysPersistanceManager
{
    [SerializeField]
    private AmazonSettings serverSettings;

    private IReplayPersister persister;

    private Action<IReplayContainer> loadReplayDelegate;

    private ReplayEncoder encoder = new ReplayEncoder();
    private ReplayDecoder decoder = new ReplayDecoder();

	void Awake ()
    {
		InitializePersister();
	}

	private void InitializePersister()
    {
        persister = new ReplayPersisterDevice();
	}

	public void SaveReplay(ReplayLog log, ReplayTroopsDescription troopUsed, IKingdomManagerForReplayRecorder recordedKingdom)
    {
	    if(BuildConfig.Instance.IsReplaysEnable == true)
		{
			// The id is the user id followed by a new GUID string, so each save gets its own id.
			string replayId = SessionInformation.Instance.UserId +  Guid.NewGuid().ToString();		
			string encodedData = encoder.Encode(log, troopUsed, recordedKingdom);
			persister.SaveData(replayId, encodedData);
		}
		else
		{
			Debug.LogWarning ("Can't save replay, because it's disable");
		}
	}

	public void LoadReplay(string replayId, Action<IReplayContainer> loadReplayDelegate)
    {
		if(BuildConfig.Instance.IsReplaysEnable == true)
		{
			// Only one pending delegate is kept, so a second load before the first completes sends
			// both results to the newer delegate. When replays are disabled, the delegate is never
			// called.
			this.loadReplayDelegate = loadReplayDelegate;
			persister.LoadData(replayId, serverSettings, this, OnLoadReplayDone);
		}
		else
		{
			Debug.LogWarning ("Can't load replay, because it's disable");
		}
	}

	private void OnLoadReplayDone(string encodedData, string replayId)
	{		
		// Missing or empty data reaches the caller as a null container.
		if(string.IsNullOrEmpty(encodedData))
		{  
            Logger.Log("Replay not found: " + replayId, DebugLogType.Flow);
			loadReplayDelegate(null);
		}
		else
		{
			loadReplayDelegate(decoder.Decode(encodedData));
		}
	}	
}
