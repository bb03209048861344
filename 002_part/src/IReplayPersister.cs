using System;
using UnityEngine;

/// <summary>
/// Where replays are kept: an encoded replay is saved under its id, and loaded back by it.
/// </summary>
public interface IReplayPersister
{
	void SaveData(string replayId, string encodedData);

	/// <summary>
	/// Calls loadDoneDelegate with the encoded replay, or with null when there is none, and the
	/// name it was asked for.
	/// </summary>
	void LoadData(string replayId, AmazonSettings serverSettings, MonoBehaviour caller, Action<string, string> loadDoneDelegate);
}
