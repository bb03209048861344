/*
 * Heals the parent dragon by the damage it took times its received damage multiplier, floored at
 * zero: damage 40 with multiplier 0.5 heals 20.
 */
using UnityEngine;

public class FyenguardSpell : SelfStatusTimedDragonSpell
{
    public void OnDamageTaken(int damage)
    {
        float reflectableDamageFactor = Mathf.Max(ParentDragon.ReceivedDamageMultiplier, 0);
        int healthToRecover = Mathf.RoundToInt(damage * reflectableDamageFactor);
        
        ParentDragon.RecoverHealth(healthToRecover);
    }
}
