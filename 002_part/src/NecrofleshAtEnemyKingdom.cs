/*
 * Lets the necroflesh spell cancel incoming hits after the base adjustment: a cancelled hit
 * becomes zero, the spell is notified and the cancellation is logged. After each TakeDamage, the
 * spell is given MaxHealth so it can try to refill health.
 */
using Talvania.Utils;
using UnityEngine;

public class NecrofleshAtEnemyKingdom : DragonAtEnemyKingdom
{
	private NecrofleshSpell NecrofleshSpell { get { return (NecrofleshSpell) Skills.Spell; } }
	
	protected override int AdjustReceivedDamage(int damage, IDamageProducer attacker)
	{
		int receivedDamage = base.AdjustReceivedDamage(damage, attacker);
		
		// The decision uses the base-adjusted damage. The spell is notified
		// once per cancelled hit.
		if (NecrofleshSpell.ShouldCancelDamage(receivedDamage))
		{
			receivedDamage = 0;
			NecrofleshSpell.OnDamageCancelled();
			Logger.Log(attacker.Name + " damage over " + name + " cancelled by spell", DebugLogType.Enemigos);
		}
		
		return receivedDamage;
	}
	
	public override void TakeDamage(int damage, IDamageProducer attacker)
	{
		base.TakeDamage(damage, attacker);
		
		NecrofleshSpell.TryRefillHealth(MaxHealth);
	}
}
