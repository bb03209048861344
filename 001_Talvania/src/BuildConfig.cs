using UnityEngine;

/// <summary>
/// What this build of the game is: its version, its store ids, and which debug features it shows.
/// Loaded from the BuildConfig asset in Resources.
/// </summary>
public class BuildConfig : ScriptableObject
{
	public const string ASSET_NAME = "BuildConfig";

	[SerializeField]
	private string version = string.Empty;

	[SerializeField]
	private string androidNamespace = string.Empty;

	[SerializeField]
	private string iosAppId = string.Empty;

	[SerializeField]
	private bool displayBuildLabel;

	[SerializeField]
	private bool isReplaysEnable;

	private static BuildConfig instance;

	public static BuildConfig Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Resources.Load(ASSET_NAME) as BuildConfig;
			}
			return instance;
		}
	}

	/// <summary>
	/// Dot-separated numbers, e.g. "1.2.0".
	/// </summary>
	public string Version
	{
		get { return version; }
	}

	public string AndroidNamespace
	{
		get { return androidNamespace; }
	}

	public string IosAppId
	{
		get { return iosAppId; }
	}

	public bool DisplayBuildLabel
	{
		get { return displayBuildLabel; }
	}

	public bool IsReplaysEnable
	{
		get { return isReplaysEnable; }
	}
}
