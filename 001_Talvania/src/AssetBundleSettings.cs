using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Where the game's asset bundles come from: the environment they are built for and whether the
/// Android build carries them in an expansion file (OBB). Loaded from the AssetBundleSettings
/// asset in Resources.
/// </summary>
public class AssetBundleSettings : ScriptableObject
{
	public const string ASSET_NAME = "AssetBundleSettings";

	[SerializeField]
	private string currentEnvironment = string.Empty;

	[SerializeField]
	private bool buildWithObb;

	[SerializeField]
	private List<string> bundleNames = new List<string>();

	private static AssetBundleSettings instance;

	public static AssetBundleSettings Instance
	{
		get
		{
			if (instance == null)
			{
				instance = Resources.Load(ASSET_NAME) as AssetBundleSettings;
			}
			return instance;
		}
	}

	public string CurrenEnvironment
	{
		get { return currentEnvironment; }
	}

	public bool BuildWithObb
	{
		get { return buildWithObb; }
	}

	/// <summary>
	/// The bundles AssetBundleLoader downloads, in order.
	/// </summary>
	public List<string> BundleNames
	{
		get { return bundleNames; }
	}
}
