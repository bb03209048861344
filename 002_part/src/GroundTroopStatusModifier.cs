/*
 * Status modifiers that affect ground-troop speed, plus the list that combines them. Plain
 * modifiers last until removed by type and magnitude. Timed ones count down each frame and are
 * dropped by the list's Update, which reports the affected types so the troop can recompute its
 * multiplier.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GroundTroopStatusModifier
{
    public GroundTroopStatusModifier(GroundTroopStatusModifierType type, float magnitude)
    {
        Type = type;
        Magnitude = magnitude;
    }

    public GroundTroopStatusModifierType Type { get; private set; }
    public float Magnitude { get; private set; }

    /// <summary>
    /// Untimed modifiers never finish on their own.
    /// </summary>
    public virtual void Update(out bool hasFinished)
    {
        hasFinished = false;
    }
    public bool HasTypeAndMagnitude(GroundTroopStatusModifierType type, float magnitude)
    {
        // The approximate compare lets a float magnitude passed back on removal still match.
        return Type == type && Mathf.Approximately(Magnitude, magnitude);
    }
}

public class TimedGroundTroopStatusModifier : GroundTroopStatusModifier
{
    public TimedGroundTroopStatusModifier(GroundTroopStatusModifierType type, float magnitude, float timeLeft)
        : base(type, magnitude)
    {
        this.timeLeft = timeLeft;
    }

    private float timeLeft;

    public override void Update(out bool hasFinished)
    {
        timeLeft -= Time.deltaTime;
        // Strictly below zero, so a duration of 0 finishes on the first frame with a positive
        // delta time.
        hasFinished = timeLeft < 0;
    }
}

[System.Serializable]
public class GroundTroopStatusAtEnemyKingdom
{
    List<GroundTroopStatusModifier> modifiers = new List<GroundTroopStatusModifier>();

    public void Add(GroundTroopStatusModifier modifier)
    {
        modifiers.Add(modifier);
    }

    public void Remove(GroundTroopStatusModifierType type, float magnitude)
    {
        // Only the first match is removed, so two identical slows need two removals.
        GroundTroopStatusModifier modifier = modifiers.Find(m => m.HasTypeAndMagnitude(type, magnitude));
        if (modifier != null)
        {
            modifiers.Remove(modifier);
        }
    }

    public float GetMultiplierMagnitude(GroundTroopStatusModifierType type)
    {
        // Magnitudes are multiplied together; with no modifiers of the type, the result is 1.
        float multiplier = 1.0f;
        foreach (GroundTroopStatusModifier m in modifiers)
        {
            if (m.Type == type)
            {
                multiplier *= m.Magnitude;
            }
        }
        return multiplier;
    }

    public void Update(out List<GroundTroopStatusModifierType> removedStatus)
    {
        removedStatus = new List<GroundTroopStatusModifierType>();
        for (int i = 0; i < modifiers.Count; i++)
        {
            bool hasFinished;
            modifiers[i].Update(out hasFinished);
            if (hasFinished)
            {
                if (!removedStatus.Contains(modifiers[i].Type))
                {
                    removedStatus.Add(modifiers[i].Type);
                }
                // Stepping i back keeps the element shifted into slot i by RemoveAt from being
                // skipped. Each type is reported once, even if several of its modifiers end
                // together.
                modifiers.RemoveAt(i);
                i--;
            }
        }
    }
}
