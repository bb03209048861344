/*
 * On impact, takes one pooled hurricane per effect receiver of the victim and initializes it on
 * that receiver with the dragon's damage producer and spell-magnitude damage. Each hurricane is
 * handed back to the pool with a delay of hurricaneDurationInSeconds. The activation is recorded
 * after that same delay.
 */
using System;
using UnityEngine;

public class DoomwingSpell : ProjectileBasedSpell
{
    [SerializeField]
    private DarkriftHurricane hurricanePrefab;

    [SerializeField]
    private float hurricaneDurationInSeconds;

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        
        // A fixed pool of 3 hurricanes regardless of troop count.
        TownManager.Instance.ResourcePool.AddResource(hurricanePrefab, 3);
    }

    protected override void OnProjectileReachedTarget(Projectile projectile,
                                                      IAttackableElement victim,
                                                      DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);
        
        InstantiateHurricane((AttackableElement)victim);
    }
    
    private void InstantiateHurricane(AttackableElement victim)
    {
        foreach (AttackableElement effectReceiver in GetActualEffectReceivers(victim))
        {
            // The cast is needed because the pool hands back the general prefab type.
            DarkriftHurricane hurricane = (DarkriftHurricane)TownManager.Instance.ResourcePool.GetInstance(hurricanePrefab);

            hurricane.Initialize(effectReceiver, ParentDragon.DamageProducer, SpellMagnitudeAsDamage);
            TownManager.Instance.ResourcePool.FreeInstance(hurricanePrefab, hurricane, hurricaneDurationInSeconds);
        }

        // Recorded once per impact, however many hurricanes were spawned.
        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), hurricaneDurationInSeconds);
    }
}
