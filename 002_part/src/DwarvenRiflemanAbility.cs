/*
 * Ranged attack that, with a chance of criticalHitChancePct percent per hit, raises
 * CriticalHitCasted and returns the damage multiplied and rounded.
 */
using System;
using UnityEngine;

[Serializable]
public class DwarvenRiflemanAbility : RangedAttackTroopAbility
{
	public Action CriticalHitCasted;

	[SerializeField, Range(0, 100)]
	private int criticalHitChancePct = 25;
	[SerializeField] private float criticalHitDamageMultiplier = 2;

	public override int CalculateProducedDamage(AttackableElement target)
	{
		int damage = base.CalculateProducedDamage(target);
		
		// The integer Range(0, 100) yields 0 to 99, so 25 gives exactly a 25% chance; 0 never
		// crits and 100 always does.
		if (UnityEngine.Random.Range(0, 100) < criticalHitChancePct) {
			if (CriticalHitCasted != null) {
				CriticalHitCasted();
			}
			return Mathf.RoundToInt(damage * criticalHitDamageMultiplier);
		}
		else {
			return damage;
		}
	}
}
