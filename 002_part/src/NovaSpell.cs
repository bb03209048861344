/*
 * On impact, places a pooled bomb at each effect receiver's position. Each bomb gets
 * spell-magnitude damage, the dragon's area of effect in tiles and its damage producer, and is
 * handed back to the pool after its own explosion delay. The activation is recorded after the
 * prefab's explosion delay.
 */
using System;
using UnityEngine;

public class NovaSpell : ProjectileBasedSpell
{
    [SerializeField]
    private NovaBomb bombPrefab;

    protected override void OnProjectileReachedTarget(Projectile projectile,
                                                      IAttackableElement victim,
                                                      DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);
        
        foreach (AttackableElement effectReceiver in GetActualEffectReceivers((AttackableElement)victim))
        {
            SpawnBomb(effectReceiver);
        }
        
        // Uses the prefab's delay, so every bomb instance is expected to share the prefab's
        // explosion timing.
        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), bombPrefab.ExplosionDelayInSeconds);
    }

    private void SpawnBomb(AttackableElement receiver)
    {
        NovaBomb bombInstance = (NovaBomb)TownManager.Instance.ResourcePool.GetInstance(bombPrefab);
        // The release is scheduled before Initialize, timed by the instance's own explosion delay.
        TownManager.Instance.ResourcePool.FreeInstance(
            bombPrefab,
            bombInstance,
            bombInstance.ExplosionDelayInSeconds);

        Vector3 bombPosition = receiver.Position;
        IDamageProducer damageProducer = ParentDragon.DamageProducer;
        int areaOfEffect = ParentDragon.SpellAreaOfEffectInTiles;
        
        bombInstance.Initialize(
            bombPosition,
            SpellMagnitudeAsDamage,
            areaOfEffect,
            damageProducer);
    }

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        
        // Two bombs per troop. The same count goes to the bomb prefab's own
        // AddPrefabsToResourcePool for the resources it needs.
        int amountOfBombs = availableQuantityOfThisTroop * 2;
        
        TownManager.Instance.ResourcePool.AddResource(bombPrefab, amountOfBombs);
        bombPrefab.AddPrefabsToResourcePool(amountOfBombs);
    }
}
