/*
 * Troop button model: a press clears the kingdom's selected dragon before the base press runs, and
 * Type falls back to Invalid when there is no spawn info.
 */
using System;

public class HudTroopUnit : HudAttackUnit
{
	#region Properties
	TroopSubtype Type {get;set;}
	
	#endregion

	public HudTroopUnit(IEnemyKingdomManagerForUI kingdomManager, 
	                    SpawnableUnitInfo spawnableInfo) : 
		base(kingdomManager, spawnableInfo)
	{
		Type = (TroopSubtype)(spawnableInfo != null ? spawnableInfo.Subtype : (int)TroopSubtype.Invalid);
	}

	public override void Press ()
	{
		kingdomManager.SelectedDragonForUI= null;
		base.Press ();
	}
}
