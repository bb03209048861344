using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The yeti's health bands: each makes its attacks stronger or weaker while its health is in range.
/// </summary>
public class YetiAttackAbilitySettings : TroopAbilitySettings
{
    [SerializeField] private List<YetiAttackParams> parameters = new List<YetiAttackParams>();
    [SerializeField] private Vector3 particlesOffset;

    /// <summary>
    /// A copy of every band for one yeti, with its particles under the yeti.
    /// </summary>
    public List<YetiAttackParams> Initialize(Transform parent)
    {
        List<YetiAttackParams> instances = new List<YetiAttackParams>();
        foreach (YetiAttackParams band in parameters)
        {
            instances.Add(band.Instanciate(parent, particlesOffset));
        }
        return instances;
    }

    /// <summary>
    /// The first band whose range holds the health percentage, rounded; the last band when none
    /// does.
    /// </summary>
    public YetiAttackParams GetCurrentParams(List<YetiAttackParams> bands, float healthPct)
    {
        int roundedHealthPct = Mathf.RoundToInt(healthPct);
        YetiAttackParams band = bands.Find(b => b.IsHealthPctInRange(roundedHealthPct));
        if (band == null && bands.Count > 0)
        {
            band = bands[bands.Count - 1];
        }
        return band;
    }
}
