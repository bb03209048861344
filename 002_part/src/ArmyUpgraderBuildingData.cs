/*
 * Tracks the upgrade level of each troop type and which type is being upgraded now.
 * UpgradeCurrentTroop finds or creates the level entry for that type, raises it through
 * IncreaseLevel, and then clears the upgrading type to Invalid. Callers must therefore set
 * currentlyUpgradingTroop before each call. ToHashTable writes both fields back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class ArmyUpgraderBuildingData : KingdomBuildingLoadingData
{
	private const string TROOPS_CURRENT_LEVEL = "troopsCurrentLevel";
	private const string CURRENTLY_UPGRADING_TROOP = "currentlyUpgradingTroop";
	
	/// <summary>
	/// Invalid means no upgrade is in progress.
	/// </summary>
	[ DataSourceAttribute(DataSourceType.Mandatory, optional = true, defaultValue = TroopSubtype.Invalid) ]
	public TroopSubtype currentlyUpgradingTroop;	
	
	[ DataSourceAttribute(DataSourceType.Mandatory) ]
	public List<TroopLevel> troopsCurrentLevel = new List<TroopLevel>();

	#region Implementation
	public void UpgradeCurrentTroop()
	{
		// Find returns null when no entry has this type, which leads to the new entry below.
		var thingy = troopsCurrentLevel.Find(t => t.type == currentlyUpgradingTroop);
		
		if (thingy == null)
		{
			thingy = new TroopLevel();
			thingy.Create(currentlyUpgradingTroop);
			troopsCurrentLevel.Add(thingy);
		}
		
		IncreaseLevel(thingy);
		
		// Cleared even when IncreaseLevel refused to raise the level.
		currentlyUpgradingTroop = TroopSubtype.Invalid;
	}
	
	private void IncreaseLevel(TroopLevel troop)
	{
		var data = MyKingdomManagerBase.Instance.TroopAssets.GetGeneralData(troop.type);
		
		// Level count starts from zero!
		if (data.LevelCount > troop.level)
		{
			troop.level ++;
		}
		else
		{
			Debug.LogWarning(troop.type + " doesn't have a level " + (troop.level + 1));
			return;
		}
	}
	#endregion
	
	#region [Base overrides]
	public override Hashtable ToHashTable()
	{
		var hashTable = base.ToHashTable();
		
		hashTable.Add(TROOPS_CURRENT_LEVEL, ListUtils.GetListOfHashTables(troopsCurrentLevel));
		hashTable.Add(CURRENTLY_UPGRADING_TROOP, currentlyUpgradingTroop.ToString());
		
		return hashTable;
	}
	#endregion
}
