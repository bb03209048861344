/*
 * Town loading data whose buildings and obstacles come from a LevelEditionHelper that forwards
 * them to the base class's add methods, and whose building entries are built by the factory's
 * kingdom variant.
 */
using System.Collections.Generic;

public class CampaignLoadingData : TownLoadingData
{
    //This is needed to add a building and an obstacle to a TownLoadingData without specify an ID
    private LevelEditionHelper levelEditionHelper;

    public CampaignLoadingData()
    {
        levelEditionHelper = new LevelEditionHelper();
        // Handlers are attached before Initialize so anything the helper adds during it reaches
        // the base methods.
        levelEditionHelper.AddBuilding += base.AddBuilding;
        levelEditionHelper.AddObstacle += base.AddObstacle;
        levelEditionHelper.Initialize();
    }

    public CampaignLoadingData(List<BuildingLoadingData> overrideBuildings)
    {
        levelEditionHelper = new LevelEditionHelper();
        levelEditionHelper.AddBuilding += base.AddBuilding;
        levelEditionHelper.AddObstacle += base.AddObstacle;
        levelEditionHelper.Initialize(overrideBuildings);
    }

    public override BuildingLoadingData CreateBuildingLoadingData(int buildingSubtype, string id, Tile lowestTile)
    {
        var factory = new BuildingLoadingDataFactory();
        return factory.CreateKingdomBuildingLoadingData(buildingSubtype, id, lowestTile);
    }

}
