/*
 * Base for effects that fire a pooled projectile at the parent building's locked target. Each
 * application starts a coroutine that waits the configured delay, checks the target again, takes a
 * projectile from the pool, subscribes to its impact and shoots it from an offset rotated with the
 * building. The impact handler unsubscribes and frees the projectile, and subclasses add damage
 * before calling it.
 */
using UnityEngine;
using System.Collections;

public abstract class ProjectileDamageBuildingEffectBase : ArmedBuildingEffect
{
    [SerializeField]
    protected Projectile projectilePrefab;

    protected ProjectileDamageBuildingEffectSettings Settings
    {
        get { return (ProjectileDamageBuildingEffectSettings)settings; }
    }

    protected override void ApplyEffect()
    {
        // The target is captured now, so a later lock change does not redirect this shot.
        StartCoroutine(Shoot(ParentBuilding.TargetSelectorForEffects.CurrentLockedTarget));
    }

    public override void AddPrefabsToResourcePool()
    {
        base.AddPrefabsToResourcePool();
        TownManager.Instance.ResourcePool.AddResource(projectilePrefab, Settings.PrefabAmountInPool);
        projectilePrefab.AddPrefabsToResourcePool(Settings.PrefabAmountInPool);
    }

    private IEnumerator Shoot(IAttackableElement target)
    {
        yield return new WaitForSeconds(Settings.ProjectileDelay);
		// The target may have died during the delay, and in that case no projectile is spent.
		if (target != null && !target.IsDead)
        {
            Projectile proj = (Projectile)TownManager.Instance.ResourcePool.GetInstance(projectilePrefab);
            // Unsubscribed in ApplyEffeectOnVictim, so pooled projectiles do not collect handlers
            // across reuses.
            proj.VictimImpacted += ApplyEffeectOnVictim;
			// The offset turns with the building, so (0, 2, 1) under a 90 degree rotation about Y
			// becomes (1, 2, 0) from the building position.
			Vector3 startPos = ParentBuilding.Position + ParentBuilding.RotationForEffect * Settings.ProjectileStartPositionOffset;
            proj.Shoot(startPos, target, GetDataForReceivingAttack(target));
        }
    }

    private DataForReceivingAttack GetDataForReceivingAttack(IAttackableElement target)
    {
        //Monument has not attacker in projectile imapct callback
        if (ParentBuilding.DamageProducer == null)
        {
            // Without a damage producer, an empty data object is used instead of asking the
            // target.
            return new DataForReceivingAttack();
        }
        return target.GetDataForReceivingAttack(ParentBuilding.DamageProducer);
    }

    protected virtual void ApplyEffeectOnVictim(Projectile projectile, IAttackableElement target, DataForReceivingAttack data)
    {
        //target could be null 
        projectile.VictimImpacted -= ApplyEffeectOnVictim;
        TownManager.Instance.ResourcePool.FreeInstance(projectilePrefab, projectile);
    }

}
