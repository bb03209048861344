using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The troop prefabs of a scene and the materials of the troops it shows. The materials of the
/// listed troops are cached once, for the level each comes at.
/// </summary>
[Serializable]
public abstract class TroopAssetsBase
{
    private TroopMaterials materialCache;

    protected abstract List<TroopInstancesDescription> Troops { get; }

    public abstract IMaterialForGroundTroop GetPrefab(TroopSubtype subType);

    public Material GetMaterial(TroopSubtype subType)
    {
        if (materialCache == null)
        {
            CacheMaterials();
        }
        return materialCache.GetMaterial(subType);
    }

    private void CacheMaterials()
    {
        materialCache = new TroopMaterials();
        foreach (TroopInstancesDescription troop in Troops)
        {
            IMaterialForGroundTroop prefab = GetPrefab((TroopSubtype)troop.subtype);
            if (prefab != null)
            {
                prefab.AddMaterialToCache(materialCache, troop.level);
            }
        }
    }
}
