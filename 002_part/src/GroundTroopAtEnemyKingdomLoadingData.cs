/*
 * Serializable loading record for a ground troop sent to an enemy kingdom. The constructor fixes
 * subtype and level, and the id is set afterwards through its property.
 */
using System;
using UnityEngine;

[Serializable]
public class GroundTroopAtEnemyKingdomLoadingData : ITroopAtEnemyKingdomLoadingData
{
	[SerializeField]
	private TroopSubtype subtype;
	[SerializeField]
	private int level;
	[SerializeField]
	private string id;
	
	public GroundTroopAtEnemyKingdomLoadingData(TroopSubtype subtype, int level)
	{
		this.subtype = subtype;
		this.level = level;
	}
	
	public string Id {
		get { return id;}
		set { id = value;}
	}
	
	public int SubtypeAsInt {
		get{ return (int)subtype; }
	}
	
	/// <summary>
	/// Ground troop records are always consumable units, unlike dragon records.
	/// </summary>
	public bool IsConsumableUnit {
		get{ return true;}
	}
	
	public int Level{
		get { return level;}
	}
}
