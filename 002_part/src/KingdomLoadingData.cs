/*
 * Holds a kingdom's building, obstacle and decoration lists as filled from backend data, then
 * repairs and registers them once population finishes. Each list field is marked Backend and
 * looked up by its field name; the first seven lists are required, and the obstacle and decoration
 * lists are optional. OnDataPopulated first corrects positions and the castle count, then passes
 * the corrected entries to the inherited AddBuilding, AddObstacle, AddDecoration and
 * AddUnderConstructionElement calls, so the order of these steps matters. The overridden
 * properties expose the same lists to the base class for serialization.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class KingdomLoadingData : KingdomLoadingDataBase 
{
    /// <summary>
    /// Carries no DataSourceAttribute, so population leaves it alone; it is used only to place the
    /// castle created by AddMainBuilding.
    /// </summary>
    [SerializeField] private Vector2 defaultCastlePosition = new Vector2(15, 17);
    /// <summary>
    /// A required list: if its key is missing from the live data, Populate fails and
    /// OnDataPopulated never runs.
    /// </summary>
    [DataSourceAttribute(DataSourceType.Backend)] [SerializeField]
    protected List<ResourceBuildingLoadingData> resourceContainerBuildingsData =
        new List<ResourceBuildingLoadingData>();

    [DataSourceAttribute(DataSourceType.Backend)] [SerializeField]
    protected List<ResourceProducerBuildingLoadingData> resourceProducerBuildingsData =
        new List<ResourceProducerBuildingLoadingData>();

    [DataSourceAttribute(DataSourceType.Backend)] [SerializeField]
    protected List<DragonNestLoadingData> dragonNestsData = new List<DragonNestLoadingData>();

    [DataSourceAttribute(DataSourceType.Backend)] [SerializeField]
    protected List<ArmyBuildingLoadingData> armyBuildingsData = new List<ArmyBuildingLoadingData>();

    [DataSourceAttribute(DataSourceType.Backend)] [SerializeField]
    protected List<ArmyUpgraderBuildingData> armyUpgraderBuildingsData = new List<ArmyUpgraderBuildingData>();

    [DataSourceAttribute(DataSourceType.Backend)] [SerializeField]
    protected List<KingdomBuildingLoadingData> commonBuildingsData = new List<KingdomBuildingLoadingData>();

    [DataSourceAttribute(DataSourceType.Backend)] [SerializeField]
    protected List<KingdomElementLoadingData> elementsUnderConstructionData = new List<KingdomElementLoadingData>();

    /// <summary>
    /// An optional list: when its key is absent, the populator leaves the field as it is, so it
    /// keeps its empty initializer list.
    /// </summary>
    [DataSourceAttribute(DataSourceType.Backend, optional = true)] [SerializeField]
    protected List<ObstacleLoadingData> staticObstaclesLoadingData = new List<ObstacleLoadingData>();

    [DataSourceAttribute(DataSourceType.Backend, optional = true)] [SerializeField]
    protected List<ObstacleLoadingData> movingObstaclesLoadingData = new List<ObstacleLoadingData>();
    #region Properties
    protected override List<ResourceBuildingLoadingData> ResourceContainerBuildingsData
    {
        get {return resourceContainerBuildingsData;}
    }

    protected override List<ResourceProducerBuildingLoadingData> ResourceProducerBuildingsData
    {
        get {return resourceProducerBuildingsData;}
    }

    protected override List<DragonNestLoadingData> DragonNestsData
    {
        get {return dragonNestsData;}
    }

    protected override List<ArmyBuildingLoadingData> ArmyBuildingsData
    {
        get {return armyBuildingsData;}
    }

    protected override List<ArmyUpgraderBuildingData> ArmyUpgraderBuildingsData
    {
        get {return armyUpgraderBuildingsData;}
    }

    protected override List<KingdomBuildingLoadingData> CommonBuildingsData
    {
        get {return commonBuildingsData;}
    }

    protected override List<KingdomElementLoadingData> ElementsUnderConstructionData
    {
        get {return elementsUnderConstructionData;}
    }

    protected override List<ObstacleLoadingData> StaticObstaclesLoadingData
    {
        get {return staticObstaclesLoadingData;}
    }

    protected override List<ObstacleLoadingData> MovingObstaclesLoadingData
    {
        get {return movingObstaclesLoadingData;}
    }
    
    [DataSourceAttribute(DataSourceType.Backend, optional = true)] [SerializeField]
    protected List<DragonDecorationLoadingData> decorationsLoadingData = new List<DragonDecorationLoadingData>();

    protected override List<DragonDecorationLoadingData> DecorationsLoadingData
    {
        get { return decorationsLoadingData; }
    }

    public List<ArmyUpgraderBuildingData> ArmyUpgraderBuildings
    {
        get { return ArmyUpgraderBuildingsData; }
    }

    public List<ObstacleLoadingData> MovingObstacles
    {
        get { return MovingObstaclesLoadingData; }
    }
    #endregion

    /// <summary>
    /// The populator calls this after all fields are set. CorrectData must run first so that every
    /// Add call sees in-area positions and a single castle in the resource building list.
    /// </summary>
    public override void OnDataPopulated()
    {
        CorrectData();
        AddBuildings();
        AddObstacles();
        AddDecorations();
        AddElementsUnderConstruction();
    }

    /// <summary>
    /// Only static obstacles are added here. The moving ones are reachable through MovingObstacles
    /// and are serialized, but they are not passed to AddObstacle.
    /// </summary>
    private void AddObstacles()
    {
        foreach (var obstacle in staticObstaclesLoadingData)
        {
            AddObstacle(obstacle);
        }
    }

    private void AddDecorations()
    {
        foreach (DragonDecorationLoadingData decoration in decorationsLoadingData)
        {
            AddDecoration(decoration);
        }
    }

    /// <summary>
    /// Adds the building kinds in a fixed order, starting with the resource container list, which
    /// holds the castle.
    /// </summary>
    private void AddBuildings()
    {
        foreach (ResourceBuildingLoadingData resourceContainer in resourceContainerBuildingsData)
        {
            AddBuilding(resourceContainer);
        }
        foreach (ResourceProducerBuildingLoadingData resourceProducer in resourceProducerBuildingsData)
        {
            AddBuilding(resourceProducer);
        }
        foreach (DragonNestLoadingData dragonNest in dragonNestsData)
        {
            AddBuilding(dragonNest);
        }
        foreach (ArmyBuildingLoadingData armyBuilding in armyBuildingsData)
        {
            AddBuilding(armyBuilding);
        }

        foreach (KingdomBuildingLoadingData commonBuilding in commonBuildingsData)
        {
            AddBuilding(commonBuilding);
        }
        foreach (ArmyUpgraderBuildingData armyUpgraderBuilding in armyUpgraderBuildingsData)
        {
            AddBuilding(armyUpgraderBuilding);
        }
    }

    private void AddElementsUnderConstruction()
    {
        foreach (KingdomElementLoadingData kingdomElement in elementsUnderConstructionData)
        {
            AddUnderConstructionElement(kingdomElement);
        }
    }

    /// <summary>
    /// Position fixes run before the castle check, so a castle created by AddMainBuilding skips the
    /// gameplay-area check and goes straight to defaultCastlePosition.
    /// </summary>
    private void CorrectData()
    {
        CorrectElementsOutsideGameplayArea();
        CorrectNumberOfCastles();
    }

    /// <summary>
    /// The whole pass is skipped when TownManager.Instance is null, and moving obstacles are never
    /// checked.
    /// </summary>
    private void CorrectElementsOutsideGameplayArea()
    {
        //we need to check if an element is outside the docks gameplay area as it may raise a CTD when instantiating the objects
        if (TownManager.Instance != null)
        {
            foreach (ResourceBuildingLoadingData resourceContainer in resourceContainerBuildingsData)
            {
                CorrectElementPositionToGameplayArea(resourceContainer);
            }

            foreach (ResourceProducerBuildingLoadingData resourceProducer in resourceProducerBuildingsData)
            {
                CorrectElementPositionToGameplayArea(resourceProducer);
            }

            foreach (DragonNestLoadingData dragonNest in dragonNestsData)
            {
                CorrectElementPositionToGameplayArea(dragonNest);
            }

            foreach (ArmyBuildingLoadingData armyBuilding in armyBuildingsData)
            {
                CorrectElementPositionToGameplayArea(armyBuilding);
            }

            foreach (KingdomBuildingLoadingData commonBuilding in commonBuildingsData)
            {
                CorrectElementPositionToGameplayArea(commonBuilding);
            }

            foreach (KingdomElementLoadingData kingdomElement in elementsUnderConstructionData)
            {
                CorrectElementPositionToGameplayArea(kingdomElement);
            }

            foreach (ArmyUpgraderBuildingData armyUpgraderBuilding in armyUpgraderBuildingsData)
            {
                CorrectElementPositionToGameplayArea(armyUpgraderBuilding);
            }

            foreach (ObstacleLoadingData obstacle in staticObstaclesLoadingData)
            {
                CorrectElementPositionToGameplayArea(obstacle);
            }

            foreach (DragonDecorationLoadingData decoration in decorationsLoadingData)
            {
                CorrectElementPositionToGameplayArea(decoration);
            }
        }
    }

    /// <summary>
    /// An element whose lowestTile lies outside the gameplay area is logged and moved to row 1,
    /// column 1, so several bad elements all end up on that same tile.
    /// </summary>
    private void CorrectElementPositionToGameplayArea(ElementLoadingData element)
    {
        if (!element.lowestTile.IsInsideGameplayArea)
        {
            Debug.LogWarning("Building " + Locator.ReadableNameProvider.GetBuildingName(element.SubtypeAsInt) + " has an invalid position: " + element.lowestTile);
            element.lowestTile.row = 1;
            element.lowestTile.column = 1;
        }
    }

    /// <summary>
    /// Counts castles only in the resource container list. With three castles there, the first is
    /// kept, two are removed and the warning reports 3; with none, it warns with 0 and adds a
    /// default castle. A castle found only in dragonNestsData is removed and replaced by a new
    /// default one, and the army upgrader and under-construction lists are not checked.
    /// </summary>
    private void CorrectNumberOfCastles()
    {
        int numCastles = RemoveExtraMainBuildinsFromResourceBuildingsList();
        RemoveMainBuildFromWrongLists();
        if (numCastles != 1)
        {
            Debug.LogWarning("Invalid number of castles in kingdom loading data: " + numCastles);

            if (numCastles == 0)
            {
                AddMainBuilding();
            }
        }
    }

    /// <summary>
    /// The count includes the removed duplicates, so the caller reports how many castles arrived.
    /// After each RemoveAt the index steps back, so the element that shifted into slot i is checked
    /// as well.
    /// </summary>
    private int RemoveExtraMainBuildinsFromResourceBuildingsList()
    {
        int numCastles = 0;
        for (int i = 0; i < resourceContainerBuildingsData.Count; i++)
        {
            if (resourceContainerBuildingsData[i].SubtypeAsInt == (int) BuildingSubtype.Castle)
            {
                numCastles++;

                if (numCastles > 1)
                {
                    resourceContainerBuildingsData.RemoveAt(i);
                    i--;
                }
            }
        }

        return numCastles;
    }

    /// <summary>
    /// Drops every castle from the four other building lists, whatever the count above was,
    /// stepping the index back after each removal.
    /// </summary>
    private void RemoveMainBuildFromWrongLists()
    {
        for (int i = 0; i < dragonNestsData.Count; i++)
        {
            if (dragonNestsData[i].SubtypeAsInt == (int) BuildingSubtype.Castle)
            {
                Debug.LogWarning(
                    "There is a Castle in the wrong list: dragonNestsData. It should be on the resource buildings list. It will be removed.");
                dragonNestsData.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < armyBuildingsData.Count; i++)
        {
            if (armyBuildingsData[i].SubtypeAsInt == (int) BuildingSubtype.Castle)
            {
                Debug.LogWarning(
                    "There is a Castle in the wrong list: armyBuildingsData. It should be on the resource buildings list. It will be removed.");
                armyBuildingsData.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < commonBuildingsData.Count; i++)
        {
            if (commonBuildingsData[i].SubtypeAsInt == (int) BuildingSubtype.Castle)
            {
                Debug.LogWarning(
                    "There is a Castle in the wrong list: commonBuildingsData. It should be on the resource buildings list. It will be removed.");
                commonBuildingsData.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < resourceProducerBuildingsData.Count; i++)
        {
            if (resourceProducerBuildingsData[i].SubtypeAsInt == (int) BuildingSubtype.Castle)
            {
                Debug.LogWarning(
                    "There is a Castle in the wrong list: resourceProducerBuildingsData. It should be on the resource buildings list. It will be removed.");
                resourceProducerBuildingsData.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Builds a level 1 castle at defaultCastlePosition, truncating its float x and y to ints, so
    /// (15, 17) gives new Tile(15, 17).
    /// </summary>
    private void AddMainBuilding()
    {
        var mainBuildData = new ResourceBuildingLoadingData();
        mainBuildData.level = 1;
        mainBuildData.lowestTile = new Tile((int)defaultCastlePosition.x, (int)defaultCastlePosition.y);
        mainBuildData.subtype = BuildingSubtype.Castle;
        resourceContainerBuildingsData.Add(mainBuildData);
    }
}
