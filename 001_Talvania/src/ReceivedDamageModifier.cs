using UnityEngine;

/// <summary>
/// Multiplies the damage an element receives for a while: 1.5 for 10 seconds makes every hit in
/// those seconds 50% stronger.
/// </summary>
public class ReceivedDamageModifier
{
    private float endTime;

    public ReceivedDamageModifier(float multiplier, float duration)
    {
        Multiplier = multiplier;
        endTime = Time.time + duration;
    }

    public float Multiplier { get; private set; }

    public bool HasExpired
    {
        get { return Time.time >= endTime; }
    }
}
