/*
 * Serialized tuning asset for placing troops repeatedly while input is held: a warm-up time after
 * the hold begins, a starting delay between placements, and a per-second change to that delay.
 */
using UnityEngine;

public abstract class TroopPlacementByHoldSettings : ScriptableObject
{
    [SerializeField]
    private float warmUpTimeAfterHoldStart = 0.2f;

    [SerializeField]
    private float initialDelayBetweenPlacements = 0.3f;

    [SerializeField]
    private float delayBetweenPlacementsChangePerSecond = -0.1f;

    protected TroopPlacementByHoldSettings()
    {
    }

    public float WarmUpTimeAfterHoldStart
    {
        get { return warmUpTimeAfterHoldStart; }
    }

    public float InitialDelayBetweenPlacements
    {
        get { return initialDelayBetweenPlacements; }
    }

    public float DelayBetweenPlacementsChangePerSecond
    {
        get { return delayBetweenPlacementsChangePerSecond; }
    }
}
