using System;

/// <summary>
/// Saves the replay of a raid and loads a saved replay by its id.
/// </summary>
public interface IReplaysPersistanceManager
{
	void SaveReplay(ReplayLog log, ReplayTroopsDescription troopUsed, IKingdomManagerForReplayRecorder recordedKingdom);

	void LoadReplay(string replayId, Action<IReplayContainer> loadReplayDelegate);
}
