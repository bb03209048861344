/*
 * Ranged attack that stops moving once it starts attacking and approaches only to its attack
 * range, converted from tiles to world units.
 */
using System;
using UnityEngine;

[Serializable]
public class RangedAttackTroopAbility : AttackTroopAbility
{
	protected RangedTroopGeneralData RangedAttackerData { get { return (RangedTroopGeneralData) GeneralData; } }
	
	protected override float StoppingDistance { get { return TownManager.Instance.ConvertTilesToWorldUnits(RangedAttackerData.AttackRangeInTiles); } }
	
	protected override bool IsRangedAbility { get { return true; } }
}
