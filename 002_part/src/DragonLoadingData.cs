/*
 * Represents one owned dragon's saved state: identity, subtype, level, health, raid selection,
 * family, base and current type, and its list of time gates. It is filled from external data,
 * changed through the level-up, evolution and gate methods, and written back as a Hashtable keyed
 * by the constants below. Breeding and healing gates are appended as new TimeGate objects. Ending
 * a gate finds the first gate of that type, ends it and removes it. A raid snapshot copies the
 * identity fields and takes maximum hit points and the healing flag from the stats passed in.
 */
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class DragonLoadingData : IContainer,IContainerToHashtable, IDragonLoadingData, IDataItem
{
    /// <summary>
    /// These keys name the saved fields in ToHashTable. Changing one changes the saved format.
    /// </summary>
    private const string ID = "id";
    private const string SUBTYPE = "subtype";
    private const string LEVEL = "level";
    private const string TIMEGATES = "timeGates";
    private const string HEALTH = "health";
    private const string IS_SELECTED_FOR_RAID = "isSelectedForRaid";
    private const string FAMILY = "family";
    private const string BASE_TYPE = "baseType";
    private const string CURRENT_TYPE="currentType";

    [UnityEngine.SerializeField, DataSource(DataSourceType.External, defaultValue = "")]
    private string id = string.Empty;

    [UnityEngine.SerializeField, DataSource(DataSourceType.External, defaultValue = false)]
    private bool isSelectedForRaid;

    [UnityEngine.SerializeField, DataSource(DataSourceType.External, defaultValue = DragonSubtype.Invalid)]
    private DragonSubtype subtype = DragonSubtype.Invalid;

    [UnityEngine.SerializeField, DataSource(DataSourceType.External, defaultValue = 1)]
    private int level = 1;

    [UnityEngine.SerializeField, DataSource(DataSourceType.External)]
    private List<TimeGate> timeGates = new List<TimeGate>();

    /// <summary>
    /// Health defaults to 100 when loaded without a value. New dragons instead start at the maximum
    /// hit points passed to the constructor.
    /// </summary>
    [UnityEngine.SerializeField, DataSource(DataSourceType.External, defaultValue = 100)]
    private int health = 100;

    [UnityEngine.SerializeField, DataSource(DataSourceType.External, defaultValue = DragonFamily.Invalid)]
    private DragonFamily family;

    [UnityEngine.SerializeField,DataSource(DataSourceType.External,defaultValue=DragonType.Invalid)]
    private DragonType baseType;

    [UnityEngine.SerializeField, DataSource(DataSourceType.External, defaultValue = DragonType.Invalid)]
    private DragonType currentType;

    public DragonLoadingData() { }

    /// <summary>
    /// A new dragon keeps the field default of level 1, starts with its current type equal to its
    /// base type, and has full health.
    /// </summary>
    public DragonLoadingData(string id, DragonSubtype subtype,DragonType baseType,DragonFamily family,int maxHitPoints)
    {
        this.id = id;
        this.subtype = subtype;
        this.baseType = baseType;
        this.currentType = baseType;
        this.family = family;
        this.health = maxHitPoints;
    }

    public DragonFamily Family { get { return family; } }

    public DragonType BaseType { get { return baseType; } }

    public DragonType CurrentType { get { return currentType; } }

    public int SubtypeAsInt { get { return (int)subtype; } }

    public int Health 
    { 
        get { return health; }
        set { health = value; }
    }

    public bool IsSelectedForRaid 
    {
        get { return isSelectedForRaid; }
        set { isSelectedForRaid = value; }
    }

    public int Level { get { return level; } }

    public string Id { get { return id; } }

    public DragonSubtype Subtype { get { return subtype; } }

    public void OnDataPopulated()
    {
    }

    public TimeGate GetTimeGate(TimeGateType timeGateType)
    {
        // Returns the first gate of the given type, or null. If several gates of one type were
        // added, only the first is seen.
        return timeGates.Find(t=>t.Type == timeGateType);
    }
	
	public bool IsTimeGateActive(TimeGateType timeGateType)
	{
        TimeGate timeGate = GetTimeGate(timeGateType);
        // A dragon with no gate of the type counts as inactive.
        return timeGate != null ? timeGate.IsActive : false;
	}

    public void AddBreedingCooldownTimegate(DragonType dragonType)
    {
        // The cooldown depends on the dragon type passed in and the current level. The gate is
        // appended without checking for an existing breeding gate.
        float duration = BreedingHelpers.CalcBreedingCooldown(dragonType, level);
        TimeGate timeGate = new TimeGate();
        timeGate.Start(TimeGateType.BreedingCooldown, duration);
        timeGates.Add(timeGate);
    }

    public void EndBreedingCooldownTimegate()
    {
        EndTimeGate(TimeGateType.BreedingCooldown);
    }

    private void EndTimeGate(TimeGateType type)
    {
        TimeGate timeGate = GetTimeGate(type);
        if (timeGate != null)
        {
            timeGate.End();
            timeGates.Remove(timeGate);
        }
    }
	
	public void AddHealingTimegate(int damageTaken)
	{
		// Healing time is computed from the damage and the current type, not the base type.
		float duration = DragonSharedHelpers.GetTimeToHeal(damageTaken,currentType);

        TimeGate timeGate = new TimeGate();
        timeGate.Start(TimeGateType.Healing, duration);
		timeGates.Add(timeGate);
	}
	
	public void EndHealingTimegate(int maxHitPoints)
	{
		EndTimeGate(TimeGateType.Healing);

		// Health is set to the given maximum whether or not a healing gate existed.
		health = maxHitPoints;
	}

    public void OnLeveledUp(int maxHitPoints)
    {
        // Level rises by one and health resets to the maximum the caller supplies. No upper level
        // bound is checked here.
        level++;
        health = maxHitPoints;
    }

    public void OnEvolved(int maxPoints, DragonType currentType)
    {
        // Evolution restarts at level 1 with full health under the new current type. The base type
        // is left unchanged, so stats are still found through it.
        level = 1;
        health = maxPoints;
        this.currentType = currentType;
    }

	/// <summary>
	/// The healing flag compares currentHealth with the level maximum, so the snapshot records
	/// whether the dragon was below full health when it was sent.
	/// </summary>
	public DragonAtEnemyKingdomLoadingData ConvertToLoadingDataForRaid(DragonDataForTransactions dataForTransaction,int currentHealth)
	{
		return new DragonAtEnemyKingdomLoadingData()
		{
			Id=Id,
			level=Level,
			subtype=Subtype,
            maxHitPoints = dataForTransaction.GetDataForLevel(Level).MaxHitPoints,
            family = Family,
		    wasInHealing = dataForTransaction.IsHealing(Level, currentHealth),
		    baseType = baseType,
            currentType=currentType
		};
	}

    /// <summary>
    /// Enums are stored by name, and time gates become a list of Hashtables through ListUtils.
    /// Hashtable.Add throws on a duplicate key, so the key constants must stay distinct.
    /// </summary>
    public Hashtable ToHashTable()
    {
        Hashtable data = new Hashtable();
        data.Add(ID, id);
        data.Add(LEVEL, level);
        data.Add(SUBTYPE, subtype.ToString());
        data.Add(HEALTH, health);
        data.Add(IS_SELECTED_FOR_RAID, isSelectedForRaid);
        data.Add(TIMEGATES, ListUtils.GetListOfHashTables<TimeGate>(timeGates));
        data.Add(FAMILY, family.ToString());
        data.Add(BASE_TYPE, baseType.ToString());
		data.Add (CURRENT_TYPE, CurrentType.ToString ());
		return data;
    }
}
