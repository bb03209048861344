using UnityEngine;

/// <summary>
/// Applies a projectile impact's damage. A radius setting of zero or below damages only the hit
/// target, while a positive radius damages every rival in a sphere around the projectile's target
/// position.
/// </summary>
public class ProjectileDamageBuildingEffect : ProjectileDamageBuildingEffectBase
{

    protected override void ApplyEffeectOnVictim(Projectile projectile, IAttackableElement target, DataForReceivingAttack data)
    {
		IDamageProducer attacker = ParentBuilding.DamageProducer ;

		if (Settings.ProjectileDamageRadiusInTiles <= 0)
        {
            ApplyDamageToSingleTarget(target, attacker);
        }
        else
        {
            ApplyDamageToMultipleTragets(attacker, data);
        }
        // Called last so the projectile is unsubscribed and returned to the pool only after the
        // damage is dealt.
        base.ApplyEffeectOnVictim(projectile, target, data);
    }

    private void ApplyDamageToSingleTarget(IAttackableElement target, IDamageProducer attacker)
    {
        if (target != null)
        {
            target.TakeDamage(ParentBuilding.ProducedDamage, attacker);
        }
    }

    private void ApplyDamageToMultipleTragets(IDamageProducer attacker, DataForReceivingAttack data)
    {
        int damage = ParentBuilding.ProducedDamage;
        Vector3 targetPosition = data.targetPositionForProjectiles;
        Faction attackedFaction = ParentBuilding.RivalFaction;
        EnemyTownManager.Instance.Targets.InflictDamageInSphere(damage, targetPosition, Settings.ProjectileDamageRadiusInTiles, attackedFaction, attacker);
    }
}
