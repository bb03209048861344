using UnityEngine;

/// <summary>
/// A kind of unit the attacker may place in a raid, with how many are left. A unique unit (a
/// dragon) keeps the ID of its data; the others get a new ID for each unit placed.
/// </summary>
public class SpawnableUnitInfo
{
    private static int spawnedUnitsCount;

    private TroopAtEnemyTown prefab;
    private bool isUnique;

    /// <summary>
    /// Whether each unit placed is reported as used to the server.
    /// </summary>
    public bool shouldReportTransactions = true;

    /// <param name="isMandatory">Kept for the callers; it does not change how units are placed.</param>
    public SpawnableUnitInfo(TroopAtEnemyTown prefab, int amount, bool isUnique = false, ITroopAtEnemyKingdomLoadingData loadingData = null, bool isMandatory = false)
    {
        this.prefab = prefab;
        this.isUnique = isUnique;
        AvailableUnitCount = amount;
        LoadingData = loadingData;
    }

    public ITroopAtEnemyKingdomLoadingData LoadingData { get; private set; }

    public int AvailableUnitCount { get; private set; }

    public bool CanSpawnMoreUnits
    {
        get { return prefab != null && AvailableUnitCount > 0; }
    }

    public bool WasUsed { get; private set; }

    /// <summary>
    /// The subtype of the units, or -1 without data.
    /// </summary>
    public int Subtype
    {
        get { return LoadingData != null ? LoadingData.SubtypeAsInt : -1; }
    }

    public bool IsConsumable
    {
        get { return LoadingData != null && LoadingData.IsConsumableUnit; }
    }

    public TroopAbilityType TroopAbilityType
    {
        get { return prefab != null ? prefab.AbilityType : TroopAbilityType.NO_ABILITY; }
    }

    /// <summary>
    /// Places one unit at the position under parent, or none when none is left.
    /// </summary>
    public TroopAtEnemyTown Spawn(Transform parent, Vector3 position)
    {
        if (!CanSpawnMoreUnits)
        {
            return null;
        }

        if (!isUnique)
        {
            GroundTroopAtEnemyKingdomLoadingData groundTroopData = LoadingData as GroundTroopAtEnemyKingdomLoadingData;
            if (groundTroopData != null)
            {
                spawnedUnitsCount++;
                groundTroopData.Id = (TroopSubtype)Subtype + "_" + spawnedUnitsCount;
            }
        }

        TroopAtEnemyTown unit = (TroopAtEnemyTown)Object.Instantiate(prefab, position, Quaternion.identity);
        unit.OnLoaded(LoadingData, parent, position);

        AvailableUnitCount--;
        WasUsed = true;

        if (shouldReportTransactions && IsConsumable)
        {
            Locator.TransactionForEnemyKingdom.ReportUsedTroopsTransaction(Subtype);
        }
        return unit;
    }

    /// <summary>
    /// Pools what every unit of this kind may need in the raid.
    /// </summary>
    public void AddPrefabsToResourcePool()
    {
        if (prefab != null)
        {
            prefab.AddPrefabsToResourcePool(AvailableUnitCount);
        }
    }
}
