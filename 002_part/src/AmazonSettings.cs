using UnityEngine;

/// <summary>
/// Where the kept replays are fetched from: the address of the storage bucket that holds one text
/// file a replay, e.g. "http://127.0.0.1:8080/replays/download/".
/// </summary>
public class AmazonSettings : ScriptableObject
{
	[SerializeField]
	private string bucketUrl = string.Empty;

	/// <summary>
	/// Ends with a slash: a file's address is this followed by its name.
	/// </summary>
	public string BucketUrl
	{
		get { return bucketUrl; }
		set { bucketUrl = value; }
	}
}
