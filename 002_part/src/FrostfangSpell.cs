/*
 * On impact, disables the victim and spawns a freeze visual on each effect receiver for the spell
 * duration. The activation is recorded after that duration. Update forwards every frame to the
 * freeze visual effect so its spawned visuals advance.
 */
using System;
using UnityEngine;

public class FrostfangSpell : ProjectileBasedSpell
{
    [SerializeField]
    private BuildingVisualEffectBySizeInTiles freezeVisualEffect;

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        
        // Reserves three freeze visuals per available troop, since one impact can spawn one per
        // effect receiver.
        freezeVisualEffect.AddPrefabsToResourcePool(3 * availableQuantityOfThisTroop);
    }

    protected override void OnProjectileReachedTarget(Projectile projectile,
                                                      IAttackableElement victim,
                                                      DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);
        
        DisableElement((AttackableElement)victim);

        foreach (AttackableElement effectReceiver in GetActualEffectReceivers((AttackableElement)victim))
        {
            freezeVisualEffect.Spawn(effectReceiver, ParentDragon.SpellData.DurationInSeconds);
        }
        
        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), ParentDragon.SpellData.DurationInSeconds);
    }
    
    protected override void Update()
    {
        base.Update();
        
        // Needed every frame; without it the spawned freeze visuals are never advanced.
        freezeVisualEffect.Update();
    }
}
