/*
 * Keeps the timed modifiers of one dragon and combines them into aggregate values: damage and
 * speed multipliers multiply together, and damage increments add up. Any number of modifiers of
 * the same type can coexist. Update subtracts the frame time from each and removes those that drop
 * below zero, handing their particles back for the caller to release.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DragonStatusModifiers
{
    private List<DragonStatusModifierParams> modifiers = new List<DragonStatusModifierParams>();

    public float ReceivedDamageMultiplier
    {
        get
        {
            float multiplier = 1;

            foreach (DragonStatusModifierParams modifier in modifiers)
            {
                if (modifier.type == DragonStatusModifierType.ReceivedDamageMultiplier)
                {
                    // Stacks multiplicatively. For example, 0.7 and 0.5 give 0.35, and no
                    // modifiers give 1.
                    multiplier *= modifier.magnitude;
                }
            }

            return multiplier;
        }
    }

    public int ProducedDamageIncrementPct
    {
        get
        {
            int damageIncrement = 0;

            foreach (DragonStatusModifierParams modifier in modifiers)
            {
                if (modifier.type == DragonStatusModifierType.ProducedDamageIncrementPct)
                {
                    // Each magnitude is rounded before summing, so 10.4 and 5.6 give 10 + 6 = 16.
                    damageIncrement += modifier.IntMagnitude;
                }
            }

            return damageIncrement;
        }
    }

    public float MovementSpeedMultiplier
    {
        get
        {
            float multiplier = 1;

            foreach (DragonStatusModifierParams modifier in modifiers)
            {
                if (modifier.type == DragonStatusModifierType.MovementSpeedMultiplier)
                {
                    multiplier *= modifier.magnitude;
                }
            }

            return multiplier;
        }
    }

    public bool HasModifier(DragonStatusModifierType type)
    {
        return modifiers.Find(m => m.type == type) != null;
    }

    /// <summary>
    /// Cancelled modifiers are only marked here; HasModifier still reports them until the next
    /// Update removes them and frees their particles.
    /// </summary>
    public void CancelModifiers(DragonStatusModifierType type)
    {
        foreach (DragonStatusModifierParams modifier in modifiers)
        {
            if (modifier.type == type)
            {
                modifier.timeLeft = -1;
            }
        }
    }

    public void Add(DragonStatusModifierParams param)
    {
        modifiers.Add(param);
    }

    public void Update(out List<ParticleSystem> freedParticles)
    {
        freedParticles = new List<ParticleSystem>();

        for (int i = 0; i < modifiers.Count; i++)
        {
            modifiers[i].timeLeft -= Time.deltaTime;

            if (modifiers[i].timeLeft < 0)
            {
                freedParticles.Add(modifiers[i].particles);
                modifiers.RemoveAt(i);
                // Steps back so that the element shifted into the removed slot is not skipped.
                i--;
            }
        }
    }
}
