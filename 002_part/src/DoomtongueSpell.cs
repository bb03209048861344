/*
 * Damages the element the projectile reached. If that hit kills it, deals area damage centred on
 * its position, spawns pooled explosion particles there and records the activation once they
 * finish. When the victim survives, the activation is not recorded here.
 */
using System;
using UnityEngine;

public class DoomtongueSpell : ProjectileBasedSpell
{
    [SerializeField]
    private ParticleSystem explosionParticles;

    protected override void OnProjectileReachedTarget(Projectile projectile,
                                                      IAttackableElement victim,
                                                      DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);
        
        InflictDamage((AttackableElement)victim);
        
        // Checked after the damage, so only the killing hit triggers the explosion.
        if (victim.IsDead)
        {
            Explode(victim.Position);
        }
    }

    private void Explode(Vector3 center)
    {
        InflictDamageInArea(center);

        TownManager.Instance.ResourcePool.SpawnParticles(explosionParticles, center);

        Invoke(Helpers.NameOf(new Action(RecordSkillActivated)), Helpers.GetAproxParticleSystemDuration(explosionParticles));
    }

    public override void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        base.AddPrefabsToResourcePool(availableQuantityOfThisTroop);
        // Pools one explosion per available troop so that simultaneous kills each get particles.
        TownManager.Instance.ResourcePool.AddResource(explosionParticles, availableQuantityOfThisTroop);
    }
}
