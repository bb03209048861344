/*
 * Supplies troop assets for the enemy kingdom. The troop list comes from the raid loading data,
 * keeping only entries with a non-zero amount, and the prefabs come from the settings asset.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class TroopAssetsAtEnemyKingdom : TroopAssetsBase
{
    [SerializeField]
    private TroopAssetsAtEnemyKingdomSettings settings;
    
    override protected List<TroopInstancesDescription> Troops
    {
        get
        {
            return LevelLoader.Instance.DataForRaid.troops.NonZeroAmountTroops;
        }
    }
    
    public override IMaterialForGroundTroop GetPrefab(TroopSubtype subType)
    {
        // Returns the first prefab whose subtype matches, so later duplicates of a subtype are
        // never returned.
        return settings.TroopPrefabs.Find((t) => t.SubtypeEnum == subType);
    }
}
