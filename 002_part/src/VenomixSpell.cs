/*
 * Applies latent damage that doubles on every hit. Each victim wraps the element and the spell
 * duration, and counts the hits it has dealt so far.
 */
using UnityEngine;

public class VenomixSpell : ProjectileBasedLatentDamageSpell
{
    protected override LatentDamageVictim CreateLatentVictimObject(AttackableElement effectReceiver)
    {
        return new VenomixSpellVictim(effectReceiver, ParentDragon.SpellData.DurationInSeconds);
    }
}

public class VenomixSpellVictim : LatentDamageVictim
{
    /// <summary>
    /// Incremented after each dealt hit; it drives the doubling in AdjustDamage.
    /// </summary>
    private int damageCounter;

    public VenomixSpellVictim(AttackableElement victim, float duration) : base(victim, duration)
    {
    }

    protected override void DoDamage(int damage, IDamageProducer attacker)
    {
        base.DoDamage(damage, attacker);
        
        damageCounter++;
    }

    protected override int AdjustDamage(int damage)
    {
        damage = base.AdjustDamage(damage);
        
        // The base-adjusted damage is multiplied by 2 to the power of the hits already dealt:
        // after 0, 1 and 2 hits the factor is 1, 2 and 4, so a base of 10 deals 10, 20, then 40.
        return Mathf.RoundToInt(Mathf.Pow(2, damageCounter)) *  damage;
    }
}
