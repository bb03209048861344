/*
 * Makes an armed defensive building's effect activation interval a cooldown value set in the Unity
 * inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class BasicBehaviorForPolymorphTower : BasicBehaviorForArmedDefensiveBuilding 
{
    [SerializeField]
    private float polymorphCooldownInSeconds;

    protected override float EffectActivationIntervalInSeconds
    {
        get { return polymorphCooldownInSeconds; }
    }
}
