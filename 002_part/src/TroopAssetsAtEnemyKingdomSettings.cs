/*
 * ScriptableObject that stores the ground troop prefab list and exposes it through a getter-only
 * property returning the same list.
 */
using UnityEngine;
using System.Collections.Generic;

public class TroopAssetsAtEnemyKingdomSettings : ScriptableObject
{
	[SerializeField]
	private List<GroundTroopAtEnemyKingdom> troopPrefabs;
	
	public List<GroundTroopAtEnemyKingdom> TroopPrefabs
	{
		get
		{
			return troopPrefabs;
		}
	}
}
