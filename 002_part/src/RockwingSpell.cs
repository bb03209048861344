/// <summary>
/// Damages the element the projectile reached and records the activation at once.
/// </summary>
public class RockwingSpell : ProjectileBasedSpell
{
    protected override void OnProjectileReachedTarget(Projectile projectile,
                                                      IAttackableElement victim,
                                                      DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);
        
        InflictDamage((AttackableElement)victim);
        
        RecordSkillActivated();
    }
}
