/*
 * Costs the parent dragon a share of its current health, then keeps a bonus equal to the spell
 * magnitude pending while particles play. Outside code calls OnBonusApplied to use the bonus,
 * which stops the particles and records the activation.
 */
using UnityEngine;

public class BloodclawSpell : DragonSpell
{
    [SerializeField]
    [Range(0, 100)]
    private int sacrificedHpPct = 50;

    [SerializeField]
    private ParticleSystem activeEffectParticles;

    private bool isWaitingToApplyBonus;

    public int Bonus
    {
        get
        {
            return ParentDragon.SpellData.Magnitude;
        }
    }
    
    public bool IsWaitingToApplyBonus
    {
        get
        {
            return isWaitingToApplyBonus;
        }
    }

    public void OnBonusApplied()
    {
        activeEffectParticles.Stop();

        isWaitingToApplyBonus = false;
        RecordSkillActivated();
    }

    protected override void StartEffect()
    {
        base.StartEffect();

        // Integer arithmetic truncates the result: 50 percent of 301 health gives 150.
        int hpSacrifice = (ParentDragon.Health * sacrificedHpPct) / 100;
        ParentDragon.TakeDamage(hpSacrifice, ParentDragon.DamageProducer);

        activeEffectParticles.Play();
        isWaitingToApplyBonus = true;
    }
}
