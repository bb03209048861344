using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The troops the tutorial left the player, kept in PlayerPrefs as a JSON list of troop
/// descriptions (amount, level, subtype), as TroopInstancesDescription writes them.
/// </summary>
public class TutorialDataTroops
{
	private const string AMOUNT = "amount";
	private const string LEVEL = "level";
	private const string SUBTYPE = "subtype";

	/// <summary>
	/// An empty list when the key holds nothing or no JSON list.
	/// </summary>
	public List<TroopInstancesDescription> GetTroops(string key)
	{
		List<TroopInstancesDescription> troops = new List<TroopInstancesDescription>();
		ArrayList stored = JSON.JsonDecode(PlayerPrefs.GetString(key)) as ArrayList;
		if (stored == null)
		{
			return troops;
		}

		foreach (object item in stored)
		{
			Hashtable troop = item as Hashtable;
			if (troop != null)
			{
				troops.Add(new TroopInstancesDescription(GetInt(troop, AMOUNT, 0), GetInt(troop, LEVEL, 1), GetInt(troop, SUBTYPE, 0)));
			}
		}

		return troops;
	}

	private int GetInt(Hashtable troop, string key, int defaultValue)
	{
		return troop.ContainsKey(key) ? Convert.ToInt32(troop[key]) : defaultValue;
	}
}
