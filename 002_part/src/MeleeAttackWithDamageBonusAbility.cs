/*
 * Melee attack whose perk-adjusted damage is compounded by the stacked damage bonus; DamageBonus
 * exposes the stack so bonuses can be added or removed.
 */
using System;
using UnityEngine;

[Serializable]
public class MeleeAttackWithDamageBonusAbility : MeleeAttackTroopAbility
{
	[SerializeField] private AccumulableBonusPct damageBonus;

	public AccumulableBonusPct DamageBonus { get { return this.damageBonus; } }
	
	
	public override int CalculateProducedDamage(AttackableElement target)
	{
		return DamageBonus.AddBonus(base.CalculateProducedDamage(target));
	}
}
