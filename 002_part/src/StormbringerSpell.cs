/*
 * On impact, starts one coroutine per effect receiver of the victim. Each coroutine spawns pooled
 * lightning particles at the receiver, waits lightningDelayToInflictDamage, then damages it. The
 * activation is recorded after the same delay, so it coincides with the strikes.
 */
using System;
using System.Collections;
using UnityEngine;

public class StormbringerSpell : ProjectileBasedSpell
{
    [SerializeField]
    private ParticleSystem lightningParticlePrefab;
    
    [SerializeField]
    private float lightningDelayToInflictDamage = 0.3f;

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        
        // One lightning particle per troop is pooled.
        TownManager.Instance.ResourcePool.AddResource(lightningParticlePrefab, availableQuantityOfThisTroop);
    }
    
    protected override void OnProjectileReachedTarget(
        Projectile projectile,
        IAttackableElement victim,
        DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);

        foreach (AttackableElement effectReceiver in GetActualEffectReceivers((AttackableElement)victim))
        {
            StartCoroutine(SpawnLightning(effectReceiver));
        }
        
        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), lightningDelayToInflictDamage);
    }
    
    private IEnumerator SpawnLightning(AttackableElement effectReceiver)
    {
        TownManager.Instance.ResourcePool.SpawnParticles(lightningParticlePrefab, effectReceiver.Position);
        
        // The delay lets the lightning visual appear before the damage lands.
        yield return new WaitForSeconds(lightningDelayToInflictDamage);
        
        InflictDamage(effectReceiver);
    }
}
