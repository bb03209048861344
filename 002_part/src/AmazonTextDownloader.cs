using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fetches a text file from the storage bucket of the settings, on the caller's coroutines, and
/// hands its text to the delegate with the file's name. A file that isn't there, or a failed
/// request, hands over null.
/// </summary>
public class AmazonTextDownloader
{
	private AmazonSettings settings;
	private MonoBehaviour caller;
	private Action<string, string> downloadDoneDelegate;

	public AmazonTextDownloader(AmazonSettings settings, MonoBehaviour caller, Action<string, string> downloadDoneDelegate)
	{
		this.settings = settings;
		this.caller = caller;
		this.downloadDoneDelegate = downloadDoneDelegate;
	}

	public void DownloadFile(string fileName)
	{
		caller.StartCoroutine(Download(fileName));
	}

	private IEnumerator Download(string fileName)
	{
		WWW request = new WWW(settings.BucketUrl + Uri.EscapeDataString(fileName));
		yield return request;

		if (string.IsNullOrEmpty(request.error))
		{
			downloadDoneDelegate(request.text, fileName);
		}
		else
		{
			Debug.LogWarning("Download of " + fileName + " failed: " + request.error);
			downloadDoneDelegate(null, fileName);
		}
	}
}
