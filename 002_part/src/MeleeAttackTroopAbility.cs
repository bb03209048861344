/*
 * Attack ability marked melee, so starting to attack doesn't stop path finding.
 */
using System;
using UnityEngine;

[Serializable]
public class MeleeAttackTroopAbility : AttackTroopAbility
{
	protected override bool IsRangedAbility { get { return false; } }
}
