/*
 * Holds the serialized inputs of a replay and packs them into a DragonLoadingDataForReplay. Town
 * data comes from a one-shot override when one is set, or else from the serialized kingdom data.
 */
using System;

using UnityEngine;

[Serializable]
public class DebugReplayInfo
{
    [SerializeField] private KingdomLoadingData townData;
    public DragonFamily family;
    public ReplayLog log;
    public TroopInstanceDescriptions troops;


    public TownLoadingData TownLoadingDataOverride { get; set; }


    public DragonLoadingDataForReplay CreateLoadingData()
    {
        return new DragonLoadingDataForReplay()
        {
            family = this.family,
            townLoadingData = GetTownLoadingData(),
            log = this.log,
            troops = this.troops
        };
    }

    private TownLoadingData GetTownLoadingData()
    {
        if (TownLoadingDataOverride != null)
        {
            var overriddenValue = TownLoadingDataOverride;
            // Cleared on read, so the override applies to a single CreateLoadingData call and
            // later calls fall back to townData.
            TownLoadingDataOverride = null;
            return overriddenValue;
        }

        // An empty building list is taken as not yet populated, so OnDataPopulated runs before the
        // data is returned.
        if (townData.BuildingsData.Count == 0)
        {
            townData.OnDataPopulated();
        }

        return townData;
    }
}
