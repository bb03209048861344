/*
 * Serializable helper that spawns small earth elementals at fixed offsets around a point. It also
 * prepares their pool entries and materials in advance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class SmallEarthElementalSpawner
{
    [SerializeField] List<Vector3> relativeSpawnPositions;
    [SerializeField] SimpleMeleeTroopAtEnemyKingdom prefab;

    public void Spawn(Transform parent, Vector3 parentPosition, int level)
    {
        // One spawn info is sized to the number of offsets; an empty offset list spawns nothing.
        SpawnableUnitInfo smallElementalSpawnInfo = CreateSmallElementalSpawnInfo(relativeSpawnPositions.Count, level);
        foreach (Vector3 relativeSpawnPosition in relativeSpawnPositions)
        {
            smallElementalSpawnInfo.Spawn(parent, parentPosition + relativeSpawnPosition);
        }
    }

    public void AddPrefabsToResourcePool(int availableQuantityOfThisTroop)
    {
        // Example: 3 offsets and 4 available earth elementals reserve 12 small ones, reserved at
        // level 1.
        int totalSmallTroopsQuantity = relativeSpawnPositions.Count * availableQuantityOfThisTroop;
        SpawnableUnitInfo smallElementalSpawnInfo = CreateSmallElementalSpawnInfo(totalSmallTroopsQuantity, 1);
        smallElementalSpawnInfo.AddPrefabsToResourcePool();
    }

    private SpawnableUnitInfo CreateSmallElementalSpawnInfo(int quantity, int level)
    {
        GroundTroopAtEnemyKingdomLoadingData data =
            new GroundTroopAtEnemyKingdomLoadingData(TroopSubtype.SmallEarthElemental, level);
        SpawnableUnitInfo smallElementalSpawnInfo = 
            new SpawnableUnitInfo(prefab, quantity, loadingData: data, isMandatory: true);
        // Spawns and pool additions made by this helper are not reported as transactions.
        smallElementalSpawnInfo.shouldReportTransactions = false;
        return smallElementalSpawnInfo;
    }

	public void AddMaterialToCache(TroopMaterials materialCache, int level)
	{
		prefab.AddMaterialToCache(materialCache, level);
	}
}
