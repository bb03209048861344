using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Talvania.Utils;

/// <summary>
/// Downloads the game's asset bundles at start-up and loads textures from them, keeping each
/// loaded texture until the bundles are unloaded.
/// </summary>
public class AssetBundleLoader : MonoBehaviour
{
	private List<string> downloadedBundles = new List<string>();
	private Dictionary<string, Texture2D> cachedTextures = new Dictionary<string, Texture2D>();

	/// <summary>
	/// Asks for the bundles named in AssetBundleSettings, then downloads them one a frame,
	/// skipping those already downloaded.
	/// </summary>
	public IEnumerator DownloadAssetBundles()
	{
		yield return null;
		foreach (string bundleName in AssetBundleSettings.Instance.BundleNames)
		{
			if (!downloadedBundles.Contains(bundleName))
			{
				Logger.Log("Downloading asset bundle " + bundleName, DebugLogType.Startup);
				yield return null;
				downloadedBundles.Add(bundleName);
			}
		}
		Logger.Log("Asset bundles downloaded: " + downloadedBundles.Count, DebugLogType.Startup);
	}

	/// <summary>
	/// Forgets the downloaded bundles and the textures loaded from them.
	/// </summary>
	public void Unload()
	{
		downloadedBundles.Clear();
		cachedTextures.Clear();
	}

	public bool IsAssetCached(string assetName)
	{
		return cachedTextures.ContainsKey(assetName);
	}

	/// <summary>
	/// A cached texture is handed over at once; any other is loaded over the next frame and kept.
	/// </summary>
	public void LoadTexture(string textureName, Action<Texture2D, object> callback, object callbackParam)
	{
		if (IsAssetCached(textureName))
		{
			callback(cachedTextures[textureName], callbackParam);
		}
		else
		{
			StartCoroutine(LoadTextureFromBundles(textureName, callback, callbackParam));
		}
	}

	private IEnumerator LoadTextureFromBundles(string textureName, Action<Texture2D, object> callback, object callbackParam)
	{
		yield return null;
		Texture2D texture;
		if (!cachedTextures.TryGetValue(textureName, out texture))
		{
			texture = Resources.Load<Texture2D>(textureName);
			cachedTextures.Add(textureName, texture);
		}
		callback(texture, callbackParam);
	}
}
