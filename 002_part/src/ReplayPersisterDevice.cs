/*
 * Stores a replay by reporting its id and encoded data through the enemy-kingdom transaction
 * service. Loads one by downloading "<replayId>.txt" with the given server settings.
 */
using System;
using UnityEngine;

public class ReplayPersisterDevice : IReplayPersister
{
	public void SaveData(string replayId, string encodedData)
	{
		Locator.TransactionForEnemyKingdom.ReportingReplayID(replayId, encodedData);
	}

	public void LoadData(string replayId, AmazonSettings serverSettings, MonoBehaviour caller, Action<string, string> loadDoneDelegate)
	{
		AmazonTextDownloader downloader = new AmazonTextDownloader(serverSettings, caller, loadDoneDelegate);
		downloader.DownloadFile(replayId + ".txt");
	}
}
