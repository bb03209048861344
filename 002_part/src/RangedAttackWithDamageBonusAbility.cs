/*
 * Ranged attack whose perk-adjusted damage is compounded by the stacked damage bonus, which
 * DamageBonus exposes so bonuses can be added or removed.
 */
using System;
using UnityEngine;

[Serializable]
public class RangedAttackWithDamageBonusAbility : RangedAttackTroopAbility
{
	[SerializeField] private AccumulableBonusPct damageBonus;

	public AccumulableBonusPct DamageBonus { get { return this.damageBonus; } }
	
	
	public override int CalculateProducedDamage(AttackableElement target)
	{
		return DamageBonus.AddBonus(base.CalculateProducedDamage(target));
	}
}
