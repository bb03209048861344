/*
 * Builds the list of units the player can spawn in a raid from the level loader's raid data, with
 * dragons first and then troops. Each dragon prefab is loaded from Resources by subtype name. Each
 * troop prefab comes from the enemy kingdom manager's troop assets. A unit whose prefab can't be
 * found is logged and left out, except a dragon that was healing.
 */
using System.Collections.Generic;
using Talvania.Utils;
using UnityEngine;

public class SpawnableUnitInfoFactory
{
    private DragonLevelLoader dragonLevelLoader;

    public SpawnableUnitInfoFactory(DragonLevelLoader dragonLevelLoader)
    {
        this.dragonLevelLoader = dragonLevelLoader;
    }

    public List<SpawnableUnitInfo> GetAttackUnitsSpawnableInfo()
    {
        List<SpawnableUnitInfo> results = new List<SpawnableUnitInfo>();

        results.AddRange(GetDragonsSpawnableInfoList());
        results.AddRange(GetTroopsSpawnableInfoList());

        return results;
    }

    private List<SpawnableUnitInfo> GetDragonsSpawnableInfoList()
    {
        List<SpawnableUnitInfo> results = new List<SpawnableUnitInfo>();

        foreach (DragonAtEnemyKingdomLoadingData dragonData in dragonLevelLoader.DragonDataForRaid.dragons)
        {
            SpawnableUnitInfo spawnableUnitInfo = GetSpawnableDragonInfo(dragonData);
            if (spawnableUnitInfo != null)
                results.Add(spawnableUnitInfo);
        }

        return results;
    }

    private SpawnableUnitInfo GetSpawnableDragonInfo(DragonAtEnemyKingdomLoadingData data)
    {
        if (data.wasInHealing)
        {
            // A healing dragon yields an entry with no prefab and an amount of 0. A healthy dragon
            // gets its prefab and an amount of 1. Only a healthy dragon whose prefab is missing
            // yields null, which the caller filters out.
            return new SpawnableUnitInfo(null, 0, true, data, false);
        }
        else
        {
            DragonAtEnemyKingdom dragonPrefab = LoadDragonPrefab(data.subtype);
            if (dragonPrefab != null)
                return new SpawnableUnitInfo(dragonPrefab, 1, true, data, false);
        }

        return null;
    }

    private DragonAtEnemyKingdom LoadDragonPrefab(DragonSubtype subtype)
    {
        // The resource name is the enum member's name plus a fixed suffix, so renaming a
        // DragonSubtype member requires renaming its prefab in Resources too.
        string dragonName = subtype.ToString() + " At Enemy Kingdom";
        GameObject prefab = (GameObject)Resources.Load(dragonName);
        
        Logger.Log("Load " + dragonName, DebugLogType.Raid);

        if (prefab != null)
        {
            DragonAtEnemyKingdom dragonPrefab = (DragonAtEnemyKingdom)prefab.GetComponent(typeof(DragonAtEnemyKingdom));
            // A subtype mismatch only logs a warning; the prefab is still returned.
            if (dragonPrefab.DragonSubtype != subtype)
            {
                Debug.LogWarning(subtype + " dragon subtype field is wrong");
            }
            return dragonPrefab;
        }
        else
        {
            Debug.Log("Dragon prefab not found: " + dragonName);
            return null;
        }
    }

    private List<SpawnableUnitInfo> GetTroopsSpawnableInfoList()
    {
        List<SpawnableUnitInfo> results = new List<SpawnableUnitInfo>();

        // Each troop description becomes one entry carrying its whole amount, with fresh loading
        // data built from its subtype and level.
        foreach (TroopInstancesDescription troop in dragonLevelLoader.DataForRaid.troops.NonZeroAmountTroops)
        {
            TroopAtEnemyTown prefab = EnemyKingdomManager.Instance.TroopAssets.GetPrefab((TroopSubtype)troop.subtype) as TroopAtEnemyTown;            
            if (prefab != null)
            {
                GroundTroopAtEnemyKingdomLoadingData loadingData = new GroundTroopAtEnemyKingdomLoadingData((TroopSubtype)troop.subtype, troop.level);
                SpawnableUnitInfo spawnableUnitInfo = new SpawnableUnitInfo(prefab, troop.amount, false, loadingData, true);

                results.Add(spawnableUnitInfo);
            }
            else
            {
                Debug.Log("Troop prefab not found: " + (TroopSubtype)troop.subtype);
            }
        }

        return results;
    }
}
