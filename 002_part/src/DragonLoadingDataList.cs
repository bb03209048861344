/*
 * Keeps the player's dragons and answers raid-selection and healing questions about them.
 * Initilialize must run before any member that checks healing or adds a dragon, because those go
 * through the DragonStatsDataProvider it builds over the stats container. Selection is a flag on
 * each dragon and is read back by filtering the list in stored order. DragonStatsDataProvider
 * unpacks a dragon's subtype, level, health and types and forwards them to the container.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class DragonLoadingDataList : IContainer
{
    private const string DRAGONS_DATA = "dragonsData";
    
	/// <summary>
	/// HasMaxDragonsSelected reports true at three or more selected dragons. The flag itself is set
	/// on each dragon.
	/// </summary>
	public const int MAX_SELECTED_DRAGONS=3;

    private DragonStatsDataProvider dragonStats;
    [SerializeField, DataSource(DataSourceType.External)]
    private List<DragonLoadingData> dragonsData = new List<DragonLoadingData>();
	
	/// <summary>
	/// True when at least one selected dragon is at full health. An empty selection yields false.
	/// </summary>
	public bool HasRidableSelectedDragons
	{
		get
		{
			foreach(DragonLoadingData dragonData in SelectedDragonsForRaid)
			{
				if(dragonStats.IsHealing(dragonData)==false)
				{
					return true;
				}
			}
			
			return false;
		}
	}

    public List<DragonLoadingData> Datas
    {
        get { return dragonsData; }
    }

    /// <summary>
    /// A new list is built on every read, so callers can change it without affecting dragonsData.
    /// </summary>
    public List<IDragonLoadingData> SelectedDragonsForRaid
    {
        get
        {
            List<DragonLoadingData> selectedForRaid = Datas.FindAll(d=>d.IsSelectedForRaid);
            return selectedForRaid.ConvertAll<IDragonLoadingData>
                (delegate(DragonLoadingData d) { return d; });
        }
    }

    public bool HasMaxDragonsSelected
    {
        get
        {
            return (SelectedDragonsForRaid.Count >= MAX_SELECTED_DRAGONS);
        }
    }

    public List<DragonLoadingData> DragonsInHealing
    {
        get
        {
            List<DragonLoadingData> result = new List<DragonLoadingData>();
            foreach (DragonLoadingData data in Datas)
            {
                if (dragonStats.IsHealing(data))
                {
                    result.Add(data);
                }
            }
            return result;
        }
    }

    public void OnDataPopulated()
	{
        // Drops dragons whose subtype is Invalid or is a number that has no named DragonSubtype
        // value.
        dragonsData.RemoveAll(t=>t.Subtype==DragonSubtype.Invalid || !Enum.IsDefined(typeof(DragonSubtype), t.Subtype));
    }

    public void Initilialize(DragonDataCollectionContainer dragonStats)
    {
        this.dragonStats = new DragonStatsDataProvider(dragonStats);
    }

    public void RemoveDragon(string id)
    {
        // When the id is unknown, GetLoadingData logs a warning and returns null. Remove then
        // finds nothing and leaves the list unchanged.
        dragonsData.Remove(GetLoadingData(id));
    }

    public DragonLoadingData GetLoadingData(string id)
    {
        var data =dragonsData.Find(b => b.Id == id);

        if (data == null)
        {
            Debug.LogWarning("Dragon id not found: "+id);
        }
        return data;
    }

	/// <summary>
	/// Adds a new dragon. Returns the new dragon id.
	/// </summary>
	public string AddNewDragon(DragonSubtype subtype,DragonType baseType,DragonFamily family) 
	{
        // Starting hit points are looked up for level 1, with the base type used as both current
        // and base type.
        int maxHitPoints = this.dragonStats.GetMaxHitPoints(subtype, 1, baseType, baseType);
        // Ids are "D" followed by a timestamp that Helpers derives from the current UTC time.
        string id = "D" + Helpers.GetTimestamp(DateTime.UtcNow);
        DragonLoadingData newDragon = new DragonLoadingData(id, subtype, baseType, family, maxHitPoints);
        dragonsData.Add(newDragon);
        return newDragon.Id;
    }

    public List<DragonAtEnemyKingdomLoadingData> GetLoadingDatasForRaid(DragonDataCollectionContainer transactionData)
    {
        List<DragonAtEnemyKingdomLoadingData> result = new List<DragonAtEnemyKingdomLoadingData>();

        foreach (DragonLoadingData dragonData in Datas)
        {
            if (dragonData.IsSelectedForRaid)
            {
                // Stats come from the container passed in, not the one given to Initilialize. Each
                // selected dragon's current health feeds the healing flag.
                DragonDataForTransactions data = transactionData.GetData(dragonData.Subtype,dragonData.CurrentType,dragonData.BaseType);
                DragonAtEnemyKingdomLoadingData raidData =dragonData.ConvertToLoadingDataForRaid(data,dragonData.Health);
                result.Add(raidData);
            }
        }

        return result;
    }

    public Hashtable ToHashTable()
    {
        Hashtable result = new Hashtable();
        result.Add(DRAGONS_DATA, ListUtils.GetListOfHashTables<DragonLoadingData>(dragonsData));
        return result;
    }
}

/// <summary>
/// Adapter that unpacks a dragon's fields and forwards them to DragonDataCollectionContainer.
/// </summary>
public class DragonStatsDataProvider
{
    private DragonDataCollectionContainer dragonStats;

    public DragonStatsDataProvider(DragonDataCollectionContainer dragonStats)
    {
        this.dragonStats = dragonStats;
    }

    public int GetMaxHitPoints(DragonSubtype subtype, int level,DragonType currentType,DragonType baseType)
    {
        return dragonStats.GetMaxHitPoints(subtype, level,currentType,baseType);
    }

	/// <summary>
	/// Healing means health is below the maximum for the dragon's level and types.
	/// </summary>
	public bool IsHealing(IDragonLoadingData dragon)
	{
		return dragonStats.IsHealing(dragon.Subtype,dragon.Level,dragon.Health,dragon.CurrentType,dragon.BaseType);
	}

	public int GetDamageTaken(IDragonLoadingData dragon)
	{
		return dragonStats.GetDamageTaken(dragon.Subtype,dragon.Level,dragon.Health,dragon.CurrentType,dragon.BaseType);
	}
}
