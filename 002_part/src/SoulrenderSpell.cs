/*
 * On impact, raises the damage each effect receiver takes by the spell magnitude in percent, for
 * the spell duration, and spawns a building visual on each. The activation is recorded after the
 * duration, and Update forwards every frame to the visual effect.
 */
using System;
using UnityEngine;

public class SoulrenderSpell : ProjectileBasedSpell
{
    [SerializeField]
    private BuildingVisualEffectBySizeInTiles visualEffectForBuildings;

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        
        // Two visuals per troop are reserved for impacts with several receivers.
        visualEffectForBuildings.AddPrefabsToResourcePool(2 * availableQuantityOfThisTroop);
    }

    protected override void OnProjectileReachedTarget(Projectile projectile, IAttackableElement victim, DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);
        
        foreach (AttackableElement effectReceiver in GetActualEffectReceivers((AttackableElement)victim))
        {
            StartLatentEffects(effectReceiver);
        }

        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), ParentDragon.SpellData.DurationInSeconds);
    }

    private void StartLatentEffects(AttackableElement effectReceiver)
    {
        float duration = ParentDragon.SpellData.DurationInSeconds;
        // Magnitude 25 gives a multiplier of 1.25. Dividing by 100.0f avoids integer division.
        float receivedDamageMultiplier = 1 + ParentDragon.SpellData.Magnitude / 100.0f;

        effectReceiver.AddReceivedDamageModifier(new ReceivedDamageModifier(receivedDamageMultiplier, duration));
        
        visualEffectForBuildings.Spawn(effectReceiver, duration);
    }
    
    protected override void Update()
    {
        base.Update();
        
        visualEffectForBuildings.Update();
    }
}
