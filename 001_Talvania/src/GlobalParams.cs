using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's rules and the values of the current session that the whole game reads: the player's
/// progress, the buildings' data and the server's calculation ranges.
/// </summary>
public class GlobalParams : MonoBehaviour
{
	public static GlobalParams Instance { get; private set; }

	public IGameInfo GameInfo { get; protected set; }

	public int PlayerXP { get; set; }

	public int Honor { get; set; }

	public BuildingDataCollection BuildingsData { get; set; }

	/// <summary>
	/// Remaining times, in seconds, that TimeGateSkippingResourceRanges gives the skip cost of.
	/// </summary>
	public List<int> TimeGateSkippingTimeRanges { get; set; }

	public List<int> TimeGateSkippingResourceRanges { get; set; }

	public List<float> PercentagesToFillResourcesInShop { get; set; }

	/// <summary>
	/// Only the first instance is kept, and it lives through scene loads.
	/// </summary>
	protected virtual void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (Instance != this)
		{
			Destroy(gameObject);
		}
	}
}
