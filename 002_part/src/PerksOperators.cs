/*
 * Serializable set of perk multipliers and a divider, filled only by Unity serialization and
 * exposed through read-only properties; fields left unset stay 0.
 */
using System;
using UnityEngine;
[Serializable]
public class PerksOperators 
{

    [SerializeField]
    private float firebreathDamageMultiplier;

    [SerializeField]
    private float dragonSpellCooldownMultiplier;

    [SerializeField]
    private float dragonHitpointsMultiplier;

    [SerializeField]
    private float troopDamageMultiplier;

    /// <summary>
    /// The divider is only stored and exposed here; nothing in this class divides by it.
    /// </summary>
    [SerializeField]
    private float perkDivider;

    public float FirebreathDamageMultiplier 
    { 
        get { return firebreathDamageMultiplier; } 
    }
    
    public float DragonSpellCooldownMultiplier 
    { 
        get { return dragonSpellCooldownMultiplier; } 
    }
    public float DragonHitpointsMultiplier 
    { 
        get { return dragonHitpointsMultiplier; } 
    }
    public float TroopDamageMultiplier 
    { 
        get { return troopDamageMultiplier; } 
    }
    public float PerkDivider 
    { 
        get { return perkDivider; } 
    }
}
