/*
 * Stores externally loaded dragon stat tables and per-subtype base records, prunes unusable
 * entries once population finishes, and answers hit-point, damage and healing queries. Stat tables
 * are keyed by base type, then by current type, then by level, while base records map a subtype to
 * its base egg type. Every public query first checks that both the current and the base type
 * belong to the type family that DragonTypeUtils derives from the subtype's base egg type. It then
 * walks from base type to current type to a per-level list and wraps that list in a new
 * DragonDataForTransactions. Failed lookups log a warning and return null.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DragonDataCollectionContainer : IContainer
{
    /// <summary>
    /// Stat tables, one per base type. Lookups take the first entry whose BaseType matches.
    /// </summary>
    [SerializeField, DataSource(DataSourceType.External)]
    private List<DragonDataForTransactionsPerBaseDragonType> dragonStats = new List<DragonDataForTransactionsPerBaseDragonType>();

    /// <summary>
    /// Base records. Lookups by subtype take the first match, so a later record with the same
    /// subtype is not read by queries.
    /// </summary>
    [SerializeField,DataSource(DataSourceType.External)]
    private List<BaseDragonDataForTransactions> gameDragons=new List<BaseDragonDataForTransactions>();

    public DragonDataCollectionContainer()
    {
    }

    public void OnDataPopulated()
    {
        // Stats are pruned before base records. Neither pass reads the other list, so their order
        // does not change the result.
        RemoveInvalidStatsDatas();
        RemoveInvalidBaseData();
    }

    private void RemoveInvalidStatsDatas()
    {
        for (int i = 0; i < dragonStats.Count; i++)
        {
            if (!IsDragonStatsValid(dragonStats[i]))
            {
                dragonStats.RemoveAt(i);
                // RemoveAt shifts later items down, so i steps back to recheck the same index. For
                // example, removing index 2 from five items moves the old index 3 into index 2,
                // which the next iteration then tests.
                i--;
            }
        }
    }

    private bool IsDragonStatsValid(DragonDataForTransactionsPerBaseDragonType data)
    {
        if (data == null)
        {
            Debug.LogWarning("dragon Data is null in ");
            return false;
        }

        if (data.BaseType == DragonType.Invalid)
        {
            Debug.LogWarning("Invalid DragonType in ");
            return false;
        }

        return IsDragonDataPerTypeValid(data);
    }

    private bool IsDragonDataPerTypeValid(DragonDataForTransactionsPerBaseDragonType data)
    {
        bool result = true;

        // Every type derived from the base type must have an entry. Each missing one is logged
        // instead of stopping at the first, so a single pass reports every gap.
        foreach (DragonType curType in DragonTypeUtils.GetTypes(data.BaseType))
        {
            if (data.GetDataPerDragonType(curType) == null)
            {
                Debug.LogWarning("Type " + curType + " in BaseType " + data.BaseType + " is null");
                result = false;
            }
        }

        return result;
    }

    private void RemoveInvalidBaseData()
    {
        // Walks every declared subtype except Invalid. A subtype with no base record only produces
        // a warning and stays absent.
        foreach (DragonSubtype curDragon in System.Enum.GetValues(typeof(DragonSubtype)))
        {
            if (curDragon != DragonSubtype.Invalid)
            {
                ValidateBaseData(curDragon);
            }
        }
    }
    
	private void ValidateBaseData(DragonSubtype subtype)
	{
        BaseDragonDataForTransactions data = gameDragons.Find(d => d.Subtype == subtype);

		if (data == null)
        {
            Debug.LogWarning("Missing " + subtype + " data.");
            return;
		}
		
		// Only the first record for the subtype is checked, but when its egg type is Invalid or
		// None, the next line removes every record that has that subtype.
		if (data.BaseEggType == DragonType.Invalid || data.BaseEggType == DragonType.None)
		{
			Debug.LogWarning("Invalid BaseEggType for " + subtype);
            gameDragons.RemoveAll(d => d.Subtype == subtype);
		}
	}

    /// <summary>
    /// Reads MaxHitPoints for the requested level. GetDataForLevel falls back to the level-1 entry
    /// when the level is out of range.
    /// </summary>
    public int GetMaxHitPoints(DragonSubtype subtype, int level, DragonType currentType, DragonType baseType)
    {
        DragonDataForTransactions data = GetData(subtype, currentType, baseType);
        return data.GetDataForLevel(level).MaxHitPoints;
    }

    public bool IsHealing(DragonSubtype subtype, int level, int currentHealth, DragonType currentType, DragonType baseType)
    {
        DragonDataForTransactions data = GetData(subtype, currentType, baseType);
        return data.IsHealing(level, currentHealth);
    }

    /// <summary>
    /// Damage is the level's maximum hit points minus current health. For example, a maximum of 120
    /// and health of 80 gives 40. Health above the maximum gives a negative value.
    /// </summary>
    public int GetDamageTaken(DragonSubtype subtype, int level, int currentHealth, DragonType currentType, DragonType baseType)
    {
		DragonDataForTransactions data = GetData(subtype, currentType, baseType);
		return data.GetDataForLevel(level).MaxHitPoints - currentHealth;
    }

    private DragonDataForTransactionsPerBaseDragonType GetDataPerBaseType(DragonType baseType)
    {
        DragonDataForTransactionsPerBaseDragonType dragonStats = this.dragonStats.Find(s => s.BaseType == baseType);
        if (dragonStats == null)
        {
            Debug.LogWarning("There is no data for baseType: " + baseType);
        }
        return dragonStats;
    }

    public int GetLevelCount(DragonSubtype subtype, DragonType currentType, DragonType baseType)
    {
		DragonDataForTransactions data = GetData(subtype, currentType, baseType);
        return data.LevelCount;
    }

    /// <summary>
    /// Both types are checked against the subtype's type family before any stats lookup, and a base
    /// type with no table yields null. The returned object wraps the stored per-level list itself,
    /// since the constructor keeps the reference it is given.
    /// </summary>
    public DragonDataForTransactions GetData(DragonSubtype subtype, DragonType currentType, DragonType baseType)
    {
        if (!IsAValidDragonType(subtype, currentType) || !IsAValidDragonType(subtype, baseType))
        {
            return null;
        }

        var stats = GetDataPerBaseType(baseType);
        if (stats == null)
        {
            return null;
        }
        var typeData = stats.GetDataPerDragonType(currentType);
        DragonDataForTransactions finalData = new DragonDataForTransactions(typeData.Stats);
        return finalData;
    }

    /// <summary>
    /// A dragon type is valid for a subtype when it appears in the list built from the subtype's
    /// base egg type. An Invalid or None egg type is only warned about here and is still passed on
    /// to DragonTypeUtils.
    /// </summary>
    private bool IsAValidDragonType(DragonSubtype subtype, DragonType dragonType)
    {
        if (subtype == DragonSubtype.Invalid)
        {
            return false;
        }

        BaseDragonDataForTransactions data = gameDragons.Find(d => d.Subtype == subtype);

        if (data == null)
        {
            Debug.LogWarning("There is no baseData for subType: " + subtype);
            return false;
        }
		
		if (data.BaseEggType == DragonType.Invalid || data.BaseEggType == DragonType.None)
		{
			Debug.LogWarning("There is no BaseEggType for subType: "+subtype);
		}

		List<DragonType> allTypesForSubtType = DragonTypeUtils.GetTypes(data.BaseEggType);
        return allTypesForSubtType.Contains(dragonType);
    }

    public List<DragonSubtype> GetSubtypesWithType(DragonType type)
    {
        List<DragonSubtype> subtypes = new List<DragonSubtype>();

        // Invalid is included in this loop, but it fails IsAValidDragonType first. Because &&
        // short-circuits, no general data is fetched for it.
        foreach (DragonSubtype subtype in System.Enum.GetValues(typeof(DragonSubtype)))
        {
            if (IsAValidDragonType(subtype, type) && HasGeneralData(subtype, type))
            {
                subtypes.Add(subtype);
            }
        }

        return subtypes;
    }

    private bool HasGeneralData(DragonSubtype subtype, DragonType type)
    {
        // General data comes from the kingdom manager singleton. The check uses level 1 and passes
        // the same type as both current and base type.
        DragonGeneralData generalData = MyKingdomManagerBase.Instance.DragonAssets.GetDragonGeneralData(subtype);
        return generalData.GetDataForLevel(type, type, 1) != null;
    }
}
