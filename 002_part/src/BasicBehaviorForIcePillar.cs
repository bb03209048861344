/*
 * Gives an armed defensive building a zero activation interval and turns off effect activation on
 * update.
 */
using System;
using UnityEngine;

[Serializable]
public class BasicBehaviorForIcePillar : BasicBehaviorForArmedDefensiveBuilding
{
    protected override float EffectActivationIntervalInSeconds
    {
        get { return 0.0f; }
    }

    protected override bool ShouldActivateEffectOnUpdate
    {
        get { return false; }
    }
}
