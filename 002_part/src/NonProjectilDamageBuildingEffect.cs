/// <summary>
/// Effect that instantly deals the parent building's produced damage to each current target,
/// without a projectile.
/// </summary>
public class NonProjectilDamageBuildingEffect : ArmedBuildingEffect
{

    protected override void ApplyEffect()
    {
        foreach (IAttackableElement target in ParentBuilding.TargetSelectorForEffects.CurrentTargets)
        {
            target.TakeDamage(ParentBuilding.ProducedDamage, ParentBuilding.DamageProducer);
        }
    }
}
