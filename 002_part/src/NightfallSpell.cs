/*
 * On impact, lowers the attack accuracy of each armed defensive building among the effect
 * receivers and spawns a building visual on it, both for the spell duration. Other receiver types
 * are skipped. The activation is recorded after the duration, and Update forwards every frame to
 * the visual effect.
 */
using System;
using UnityEngine;

public class NightfallSpell : ProjectileBasedSpell
{
    [SerializeField]
    private BuildingVisualEffectBySizeInTiles visualEffectForBuildings;

    [SerializeField]
    private ParticleSystem missAttackParticlePrefab;

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        
        visualEffectForBuildings.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        // Miss particles are pooled two per troop, because accuracy modifiers can be active on
        // several buildings at once.
        TownManager.Instance.ResourcePool.AddResource(missAttackParticlePrefab, 2 * availableQuantityOfThisTroop);
    }

    protected override void OnProjectileReachedTarget(Projectile projectile, IAttackableElement victim, DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);

        foreach (AttackableElement effectReceiver in GetActualEffectReceivers((AttackableElement)victim))
        {
            // The as cast yields null for receivers that are not armed defensive buildings, so
            // those are left untouched.
            AttackableArmedDefensiveBuilding armedBuilding = effectReceiver as AttackableArmedDefensiveBuilding;
            if (armedBuilding != null)
            {
                ApplyEffectOnBuilding(armedBuilding);
            }
        }

        // Recorded even when no armed building was among the receivers.
        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), ParentDragon.SpellData.DurationInSeconds);
    }

    private void ApplyEffectOnBuilding(AttackableArmedDefensiveBuilding armedBuilding)
    {
        // Magnitude is a percent reduction: magnitude 30 gives an accuracy factor of 1 - 0.3 =
        // 0.7. Dividing by 100.0f keeps the division in floating point instead of integer
        // division.
        float accuracy = 1- ParentDragon.SpellData.Magnitude / 100.0f;
        float duration = ParentDragon.SpellData.DurationInSeconds;
        armedBuilding.StatusModifierList.AddAttackAccuracyPctModifier(
            accuracy,
            duration,
            missAttackParticlePrefab);

        visualEffectForBuildings.Spawn(armedBuilding, duration);
    }
    
    protected override void Update()
    {
        base.Update();
        
        visualEffectForBuildings.Update();
    }
}
