using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The general data of each troop, for the windows of the player's kingdom that describe troops.
/// </summary>
[Serializable]
public class TroopAssetsAtMyKingdom
{
	[SerializeField]
	private List<TroopGeneralData> troopsGeneralData = new List<TroopGeneralData>();

	/// <summary>
	/// The first entry of the subtype, or null when none is listed.
	/// </summary>
	public TroopGeneralData GetGeneralData(TroopSubtype subtype)
	{
		return troopsGeneralData.Find(t => t.Subtype == subtype);
	}
}
