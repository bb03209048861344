/// <summary>
/// A latent-damage projectile spell that also disables the element the projectile reached. Each
/// latent victim is a plain LatentDamageVictim lasting the spell duration.
/// </summary>
public class FinburnSpell : ProjectileBasedLatentDamageSpell
{
    protected override void OnProjectileReachedTarget(Projectile projectile,
                                                      IAttackableElement victim,
                                                      DataForReceivingAttack targetData)
    {
        base.OnProjectileReachedTarget(projectile, victim, targetData);
        
        DisableElement((AttackableElement)victim);
    }

    protected override LatentDamageVictim CreateLatentVictimObject(AttackableElement effectReceiver)
    {
        return new LatentDamageVictim(effectReceiver, ParentDragon.SpellData.DurationInSeconds);
    }
}
