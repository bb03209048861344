/*
 * Defines statuses with no timer, removed only by an explicit call. The accumulable kind stores
 * each added magnitude and multiplies them together, while the boolean kind is simply on or off.
 * Both carry the particle instance shown while they are active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public abstract class NonTimedDragonStatus
{
    public abstract bool IsActive { get; }
    public ParticleSystem ParticleInstance { get; set; }
    public abstract void Add(float magnitude);
    public abstract void Remove(float magnitude);
}


[Serializable]
public class NonTimedAccumulableDragonStatus : NonTimedDragonStatus
{
    private List<float> magnitudes = new List<float>();

    public override bool IsActive { get { return magnitudes.Count > 0; } }
    public float MagnitudeAsMultiplier
    {
        get
        {
            float multiplier = 1;

            foreach (float magnitude in magnitudes)
            {
                multiplier *= magnitude;
            }

            return multiplier;
        }
    }

    public override void Add(float magnitude)
    {
        magnitudes.Add(magnitude);
    }

    public override void Remove(float magnitude)
    {
        // Removes only the first approximate match, so the caller must remove the same value it
        // added. For example, adding 0.5 and 0.8 and then removing 0.5 leaves a multiplier of 0.8.
        int indexFound = magnitudes.FindIndex(m => Mathf.Approximately(m, magnitude));

        if (indexFound != -1)
        {
            magnitudes.RemoveAt(indexFound);
        }
        else
        {
            Debug.LogWarning("Magnitude not found: " + magnitude);
        }
    }
}


[Serializable]
public class NonTimedBooleanDragonStatus : NonTimedDragonStatus
{
    private bool isActive;

    public override bool IsActive { get { return isActive; } }

    /// <summary>
    /// The magnitude is ignored, so several adds are undone by a single Remove.
    /// </summary>
    public override void Add(float magnitude)
    {
        isActive = true;
    }

    public override void Remove(float magnitude)
    {
        isActive = false;
    }
}
