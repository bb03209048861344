/*
 * Defines externally populated containers for building configs, resource amounts and sentry shield
 * settings. DragonBuildingDataCollection holds one list per building kind and, after population,
 * drops some lists' entries that are null or have an Invalid subtype. It merges all its lists into
 * a BuildingDataCollection keyed by subtype number, then fills each subtype still absent from it
 * with the default resource container data. DragonResourceAmount maps its typed enum onto the base
 * class's integer resource type and serializes to a Hashtable, as does its list wrapper.
 * DragonSentryContainer copies its cooldown duration into its time gate once it is populated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class DragonBuildingDataCollection : IContainer
{
    [SerializeField,DataSource(DataSourceType.External)]
    protected List<ResourceContainerDataContainer> resourceContainer = new List<ResourceContainerDataContainer>();
    [SerializeField,DataSource(DataSourceType.External)]
    protected List<ResourceProducerDataContainer> resourceProducer = new List<ResourceProducerDataContainer>();

    [SerializeField,DataSource(DataSourceType.External)]
    protected List<GnomeChaletDataContainer> gnomeChalet = new List<GnomeChaletDataContainer>();

    [SerializeField,DataSource(DataSourceType.External)]
    protected List<BreedingTunnelDataContainer> breedingTunnel = new List<BreedingTunnelDataContainer>();

    [SerializeField,DataSource(DataSourceType.External)]
    protected List<DragonNestDataContainer> dragonNest = new List<DragonNestDataContainer>();

    [SerializeField,DataSource(DataSourceType.External)]
    protected List<RegularBuildingDataContainer> defense = new List<RegularBuildingDataContainer>();
    [SerializeField,DataSource(DataSourceType.External)]
    protected List<SummoningPortalBuildingDataContainer> summoningPortal = new List<SummoningPortalBuildingDataContainer>();

    [SerializeField,DataSource(DataSourceType.External)]
    protected List<MessHallBuildingDataContainer> messHall = new List<MessHallBuildingDataContainer>();
    [SerializeField,DataSource(DataSourceType.External)]
    protected List<BootCampDataContainer> bootCamp = new List<BootCampDataContainer>();
    [SerializeField,DataSource(DataSourceType.External)]
    protected List<GuildOracleDataContainer> guildOracle = new List<GuildOracleDataContainer>();

    public DragonBuildingDataCollection()
    {
    }

    public void OnDataPopulated()
    {
        CleanDataLists();
    }

    /// <summary>
    /// Lists are merged in declaration order. Then any subtype not yet found in buildingsData gets
    /// default data.
    /// </summary>
    public BuildingDataCollection GetBuildingDataCollection()
    {
        BuildingDataCollection data = new BuildingDataCollection();
        foreach (ResourceContainerDataContainer curData in resourceContainer)
        {
            AddBuidingDataToCollection(data, curData);
        }

        foreach (ResourceProducerDataContainer curData in resourceProducer)
        {
            AddBuidingDataToCollection(data, curData);
        }
        foreach (GnomeChaletDataContainer curData in gnomeChalet)
        {
            AddBuidingDataToCollection(data, curData);
        }
        foreach (BreedingTunnelDataContainer curData in breedingTunnel)
        {
            AddBuidingDataToCollection(data, curData);
        }

        foreach (DragonNestDataContainer curData in dragonNest)
        {
            AddBuidingDataToCollection(data, curData);
        }

        foreach (RegularBuildingDataContainer curData in defense)
        {
            AddBuidingDataToCollection(data, curData);
        }
        foreach (SummoningPortalBuildingDataContainer curData in summoningPortal)
        {
            AddBuidingDataToCollection(data, curData);
        }

        foreach (MessHallBuildingDataContainer curData in messHall)
        {
            AddBuidingDataToCollection(data, curData);
        }
        foreach (BootCampDataContainer curData in bootCamp)
        {
            AddBuidingDataToCollection(data, curData);
        }
        foreach (GuildOracleDataContainer curData in guildOracle)
        {
            AddBuidingDataToCollection(data, curData);
        }

        LoadDefaultForMissingData(data);

        return data;
    }

    private void AddBuidingDataToCollection(BuildingDataCollection buildingDataCollection, BuildingDataContainer data)
    {
        // The key is the subtype's integer value, which matches the ContainsKey check in
        // LoadDefaultForMissingData.
        buildingDataCollection.AddBuildingData((int)data.buildingSubtype, data.CreateBuildingData());
    }

    private void CleanDataLists()
    {
        // RemoveAt shifts the next item into index i, so i steps back to recheck that index. The
        // name strings only label the warnings.
        for (int i = 0; i < resourceContainer.Count; i++)
        {
            if (!IsBuildingDataValid(resourceContainer[i], "resourceBuildingsData"))
            {
                resourceContainer.RemoveAt(i);
                i--;
            }
        }
        for (int i = 0; i < resourceProducer.Count; i++)
        {
            if (!IsBuildingDataValid(resourceProducer[i], "resourceProducerData"))
            {
                resourceProducer.RemoveAt(i);
                i--;
            }
        }
        for (int i = 0; i < gnomeChalet.Count; i++)
        {
            if (!IsBuildingDataValid(gnomeChalet[i], "gnomeChaletData"))
            {
                gnomeChalet.RemoveAt(i);
                i--;
            }
        }
        for (int i = 0; i < defense.Count; i++)
        {
            if (!IsBuildingDataValid(defense[i], "defenseBuildingsData"))
            {
                defense.RemoveAt(i);
                i--;
            }
        }
        for (int i = 0; i < summoningPortal.Count; i++)
        {
            if (!IsBuildingDataValid(summoningPortal[i], "summoningPortalBuildingsData"))
            {
                summoningPortal.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < messHall.Count; i++)
        {
            if (!IsBuildingDataValid(messHall[i], "messHallBuildingsData"))
            {
                messHall.RemoveAt(i);
                i--;
            }
        }
        for (int i = 0; i < guildOracle.Count; i++)
        {
            if (!IsBuildingDataValid(guildOracle[i], "guildOracleBuildingsData"))
            {
                guildOracle.RemoveAt(i);
                i--;
            }
        }
    }

    private bool IsBuildingDataValid(BuildingDataContainer data, string listName)
    {
        if (data == null)
        {
            Debug.LogWarning("building Data is null in " + listName);
            return false;
        }

        // Entries with an Invalid subtype are dropped, since they cannot be keyed by a real
        // subtype when merged.
        if (data.buildingSubtype == BuildingSubtype.Invalid)
        {
            Debug.LogWarning("Invalid buildingSubtype in " + listName);
            return false;
        }

        return true;
    }

    private void LoadDefaultForMissingData(BuildingDataCollection data)
    {
        // Every declared subtype except Invalid is checked.
        foreach (BuildingSubtype curValue in Enum.GetValues(typeof (BuildingSubtype)))
		{
			if (curValue != BuildingSubtype.Invalid )
			{
				if (data.buildingsData.ContainsKey((int)curValue)==false)
				{
					Debug.LogWarning("Missing "+curValue+" data. Loading default values.");

					// One default object is retagged with each missing subtype in turn, so
					// CreateBuildingData must run right after the assignment to pick up that
					// subtype.
					ResourceBuildingDataContainer missingData = MainConfig.Instance.DefaultBuildingData.resourceContainerBuilding;
					missingData.buildingSubtype = curValue;

					data.AddBuildingData((int)curValue, missingData.CreateBuildingData());
				}
			}		
		}
    }
}
[System.Serializable]
public class DragonResourceAmount : ResourceAmount, IContainer, IContainerToHashtable
{
    private const string TYPE = "type";
    private const string AMOUNT = "amount";

    [SerializeField, DataSource(DataSourceType.External, defaultValue = ResourceType.Invalid)]
    protected ResourceType type;

    public DragonResourceAmount() { }

    public override void OnDataPopulated()
    {
        base.OnDataPopulated();
        // Copies the enum into the base class's integer resourceType once loading completes.
        resourceType = (int)type;
    }

    public ResourceAmount GetResourceAmount()
    {
        // Resyncs resourceType before returning this same object as a ResourceAmount, so a type
        // set after population is reflected.
        resourceType = (int)type;
        return this;
    }

    public Hashtable ToHashTable()
    {
		Hashtable data = new Hashtable();
        // The type is saved by name and the amount as its number.
        data.Add(TYPE, type.ToString());
        data.Add(AMOUNT, amount);
        return data;
    }
}
[System.Serializable]
public class DragonResourceAmountList : IContainer
{
    private const string LIST = "list";

    [DataSource(DataSourceType.External)]
    public List<DragonResourceAmount> list = new List<DragonResourceAmount>();

    public DragonResourceAmountList() { }

    public void OnDataPopulated()
    {
    }

    public Hashtable ToHashTable()
    {
        Hashtable data = new Hashtable();
        // The list is saved as a list of Hashtables built from each entry's ToHashTable.
        data.Add(LIST, ListUtils.GetListOfHashTables<DragonResourceAmount>(list));
        return data;
    }
}
[System.Serializable]
public class DragonSentryContainer : IContainer
{
    [SerializeField, DataSource(DataSourceType.External, defaultValue = 0)]
    private int shieldID;

    [SerializeField, DataSource(DataSourceType.External)]
    private DragonResourceAmount cost;

    [SerializeField, DataSource(DataSourceType.External)]
    private TimeGate timeGate;

    /// <summary>
    /// On population, this value is also written into the time gate's Duration.
    /// </summary>
    [SerializeField, DataSource(DataSourceType.External, defaultValue = 0)]
    private float cooldownDuration;

    [SerializeField, DataSource(DataSourceType.External, defaultValue = 0)]
    private float shieldDuration;

    public DragonSentryContainer()
    {
    }

    public int ShieldID { get { return shieldID; } }

    public ResourceAmount Cost { get { return cost; } }

    public TimeGate TimeGate { get { return timeGate; } }

    public float CooldownDuration { get { return cooldownDuration; } }

    public float ShieldDuration { get { return shieldDuration; } }

    public void OnDataPopulated()
    {
        // Requires the timeGate field to have been populated. Any duration it was loaded with is
        // replaced by cooldownDuration.
        timeGate.Duration = cooldownDuration;
    }
}
