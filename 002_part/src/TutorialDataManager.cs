using System.Collections;
using UnityEngine;

/// <summary>
/// The data manager of the tutorial scenes. The kingdom the player builds in the tutorial (its
/// amber, iron and lumber, its troops and its dragons) is the tutorial's loading data for My
/// Kingdom; it is kept, with the rider picked, in PlayerPrefs under the keys of
/// TutorialKeysCollections, in the form that UserDataEncoder reads when the player's user is
/// created at the end of the tutorial.
/// </summary>
public class TutorialDataManager : TutorialDataManagerBase
{
	private TutorialKeysCollections Keys
	{
		get { return TutorialKeysCollections.Instance; }
	}

	private LoadingDataForMyKingdom Kingdom
	{
		get { return DragonLevelLoader.Instance.DataForTutorialsInMyKingdom; }
	}

	/// <summary>
	/// In a tutorial kingdom the amounts are those its resource containers hold; in a raid, those
	/// the kingdom was loaded with.
	/// </summary>
	public override void SaveData()
	{
		Hashtable kingdom = new Hashtable();
		kingdom.Add(Keys.AMBER_KEY, GetAmount(ResourceType.Amber));
		kingdom.Add(Keys.IRON_KEY, GetAmount(ResourceType.Iron));
		kingdom.Add(Keys.LUMBER_KEY, GetAmount(ResourceType.Lumber));
		kingdom.Add(Keys.RIDER_FAMILY_KEY, (int)DragonGlobalParams.Instance.RiderFamily);
		PlayerPrefs.SetString(Keys.KEY_PLAYER_PREFS_AT_KINGDOM, JSON.JsonEncode(kingdom));
		PlayerPrefs.SetString(Keys.KEY_TROOPS_AT_KINGDOM_PREFS, JSON.JsonEncode(ListUtils.GetListOfHashTables(Kingdom.troops.Troops)));
		PlayerPrefs.SetString(Keys.KEY_DRAGONS_AT_KINGDOM_PREFS, JSON.JsonEncode(Kingdom.dragons.ToHashTable()));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Puts what was saved into the tutorial's loading data for My Kingdom, and the rider back; what
	/// was never saved keeps its value. The lists are refilled rather than replaced, as the kingdom
	/// may hold them already.
	/// </summary>
	public override void LoadData()
	{
		Hashtable kingdom = JSON.JsonDecode(PlayerPrefs.GetString(Keys.KEY_PLAYER_PREFS_AT_KINGDOM)) as Hashtable;
		if (kingdom != null)
		{
			LoadAmount(kingdom, Keys.AMBER_KEY, ResourceType.Amber);
			LoadAmount(kingdom, Keys.IRON_KEY, ResourceType.Iron);
			LoadAmount(kingdom, Keys.LUMBER_KEY, ResourceType.Lumber);
			if (kingdom.ContainsKey(Keys.RIDER_FAMILY_KEY))
			{
				DragonGlobalParams.Instance.RiderFamily = (DragonFamily)System.Convert.ToInt32(kingdom[Keys.RIDER_FAMILY_KEY]);
			}
		}

		if (PlayerPrefs.HasKey(Keys.KEY_TROOPS_AT_KINGDOM_PREFS))
		{
			Kingdom.troops.Troops.Clear();
			Kingdom.troops.Troops.AddRange(new TutorialDataTroops().GetTroops(Keys.KEY_TROOPS_AT_KINGDOM_PREFS));
		}

		if (PlayerPrefs.HasKey(Keys.KEY_DRAGONS_AT_KINGDOM_PREFS))
		{
			Kingdom.dragons.Datas.Clear();
			Kingdom.dragons.Datas.AddRange(new TutorialDataDragons().GetDragons(Keys.KEY_DRAGONS_AT_KINGDOM_PREFS).Datas);
		}
	}

	private int GetAmount(ResourceType type)
	{
		if (MyTownManager.Instance != null)
		{
			return MyTownManager.Instance.ResourceContainers.GetAmount((int)type);
		}
		return Kingdom.myTownResources.GetAmount((int)type);
	}

	private void LoadAmount(Hashtable kingdom, string key, ResourceType type)
	{
		if (kingdom.ContainsKey(key))
		{
			Kingdom.myTownResources.SetAmount((int)type, System.Convert.ToInt32(kingdom[key]));
		}
	}
}
