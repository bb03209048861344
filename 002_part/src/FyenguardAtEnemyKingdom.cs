/*
 * While the spell's effect is active, received damage is adjusted to zero. The damage passed to
 * TakeDamage is still reported to the spell after the base handling.
 */
using UnityEngine;

public class FyenguardAtEnemyKingdom : DragonAtEnemyKingdom
{
	private FyenguardSpell FyenguardSpell { get { return (FyenguardSpell) Skills.Spell; } }
	
	protected override int AdjustReceivedDamage(int damage, IDamageProducer attacker)
	{
		if (FyenguardSpell.IsEffectActive)
		{
			return 0;
		}
		return base.AdjustReceivedDamage(damage, attacker);
	}
	
	public override void TakeDamage(int damage, IDamageProducer attacker)
	{
		base.TakeDamage(damage, attacker);
		
		if (FyenguardSpell.IsEffectActive)
		{
			FyenguardSpell.OnDamageTaken(damage);
		}
	}
}
