using System.Collections;
using UnityEngine;

/// <summary>
/// The dragons the tutorial left the player, kept in PlayerPrefs as the JSON table that
/// DragonLoadingDataList.ToHashTable writes.
/// </summary>
public class TutorialDataDragons
{
	/// <summary>
	/// An empty list when the key holds nothing or no dragons that can be read.
	/// </summary>
	public DragonLoadingDataList GetDragons(string key)
	{
		DragonLoadingDataList dragons = new DragonLoadingDataList();
		Hashtable stored = JSON.JsonDecode(PlayerPrefs.GetString(key)) as Hashtable;
		if (stored == null || !new InformationContainerPopulator().Populate(dragons, stored, null))
		{
			return new DragonLoadingDataList();
		}

		return dragons;
	}
}
