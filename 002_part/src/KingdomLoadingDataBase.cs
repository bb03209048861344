/*
 * Abstract base that lets a kingdom's lists be serialized and its buildings created without
 * knowing where the derived class stores them, since derived classes expose each list through an
 * abstract property. ToHashTable extends the table from TownLoadingData with one entry per list,
 * and CreateBuildingLoadingData hands building creation to a new BuildingLoadingDataFactory on
 * every call.
 */
using System.Collections;
using System.Collections.Generic;

public abstract class KingdomLoadingDataBase : TownLoadingData 
{
    protected abstract List<ResourceBuildingLoadingData> ResourceContainerBuildingsData { get; }
    protected abstract List<ResourceProducerBuildingLoadingData> ResourceProducerBuildingsData { get; }
    protected abstract List<DragonNestLoadingData> DragonNestsData { get; }
    protected abstract List<ArmyBuildingLoadingData> ArmyBuildingsData { get; }
    protected abstract List<ArmyUpgraderBuildingData> ArmyUpgraderBuildingsData { get; }
    protected abstract List<KingdomBuildingLoadingData> CommonBuildingsData { get; }
    protected abstract List<KingdomElementLoadingData> ElementsUnderConstructionData { get; }
    protected abstract List<ObstacleLoadingData> StaticObstaclesLoadingData { get; }
    protected abstract List<ObstacleLoadingData> MovingObstaclesLoadingData { get; }
    protected abstract List<DragonDecorationLoadingData> DecorationsLoadingData { get; }

    #region Create Loading Data
    public override BuildingLoadingData CreateBuildingLoadingData(int buildingSubtype, string id, Tile lowestTile)
    {
        var dataFactory = new BuildingLoadingDataFactory();
        return dataFactory.CreateKingdomBuildingLoadingData(buildingSubtype, id, lowestTile);
    }
    #endregion

    #region To HashTable
    /// <summary>
    /// Each key repeats the derived class's field name, which is also the key the populator reads,
    /// so the output can be loaded back by name; renaming a field means changing its key here as
    /// well. Hashtable.Add throws if base.ToHashTable already holds one of these keys.
    /// </summary>
    public override Hashtable ToHashTable()
    {
        Hashtable dataHashtable = base.ToHashTable();

        dataHashtable.Add("resourceContainerBuildingsData", ListUtils.GetListOfHashTables(ResourceContainerBuildingsData));
        dataHashtable.Add("resourceProducerBuildingsData", ListUtils.GetListOfHashTables(ResourceProducerBuildingsData));
        dataHashtable.Add("dragonNestsData", ListUtils.GetListOfHashTables(DragonNestsData));
        dataHashtable.Add("armyBuildingsData", ListUtils.GetListOfHashTables(ArmyBuildingsData));
        dataHashtable.Add("armyUpgraderBuildingsData", ListUtils.GetListOfHashTables(ArmyUpgraderBuildingsData));
        dataHashtable.Add("commonBuildingsData", ListUtils.GetListOfHashTables(CommonBuildingsData));
        dataHashtable.Add("elementsUnderConstructionData", ListUtils.GetListOfHashTables(ElementsUnderConstructionData));
        dataHashtable.Add("staticObstaclesLoadingData", ListUtils.GetListOfHashTables(StaticObstaclesLoadingData));
        dataHashtable.Add("movingObstaclesLoadingData", ListUtils.GetListOfHashTables(MovingObstaclesLoadingData));
        dataHashtable.Add("decorationsLoadingData", ListUtils.GetListOfHashTables(DecorationsLoadingData));

        return dataHashtable;
    }
    #endregion
}
