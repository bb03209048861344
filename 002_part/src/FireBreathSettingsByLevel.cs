/*
 * Serializable pair linking a dragon level to its firebreath damage, matched by level in the
 * per-type settings.
 */
using UnityEngine;
using System;

[Serializable]
public class FireBreathSettingsByLevel {
    
    #region Editor Properties
    [SerializeField] int dragonLevel;
    [SerializeField] int fireBreathDamage;
    #endregion

    public int DragonLevel { get { return dragonLevel; } }
    public int FireBreathDamage { get { return fireBreathDamage; } }
}
