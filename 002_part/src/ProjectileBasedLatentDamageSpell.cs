/*
 * Projectile spell that, on impact, puts damage over time on the struck element or on the shields
 * guarding it. Subclasses create the victim object for each receiver. Every frame the helper ticks
 * all victims with the current spell damage. The replay record is scheduled for the end of the
 * spell duration after impact.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public abstract class ProjectileBasedLatentDamageSpell : ProjectileBasedSpell
{
	#region Editor properties
	[SerializeField] LatentDamageForBuildings latentEffectHelper;
	#endregion
	 
	protected abstract LatentDamageVictim CreateLatentVictimObject (AttackableElement effectReceiver);

	public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop) {
		base.AddPrefabsToResourcePool (availableQuantityOfThisTroop);
		latentEffectHelper.AddPrefabsToResourcePool (availableQuantityOfThisTroop);
	}

	protected override void OnProjectileReachedTarget (Projectile projectile, IAttackableElement victim, DataForReceivingAttack targetData) {
		base.OnProjectileReachedTarget (projectile, victim, targetData);

		List<AttackableElement> actualReceivers = GetActualEffectReceivers ((AttackableElement)victim);
		foreach (AttackableElement effectReceiver in actualReceivers) {
			LatentDamageVictim latentVictim = CreateLatentVictimObject (effectReceiver);
			latentEffectHelper.AddVictim (latentVictim);
		}

		Invoke (Helpers.NameOf (new Action (RecordSkillActivated)), ParentDragon.SpellData.DurationInSeconds);
	}

	protected override void Update () {
		base.Update ();
		// Damage is read every frame, so changes to the dragon's status apply to later ticks.
		latentEffectHelper.Update(SpellMagnitudeAsDamage, ParentDragon.DamageProducer);
	}
}
