/*
 * Builds kingdom loading data from the elements placed in the current scene. The constructor
 * creates empty lists and subscribes both the base class handlers and its own list sorters to the
 * helper's events. It then runs the helper, so each scene building and obstacle reaches the base
 * class and is also filed into one of the typed lists. The overridden properties serve those lists
 * to the base class. Elements under construction, moving obstacles and decorations always come
 * back as fresh empty lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class RecordableCampaingLoadingData : KingdomLoadingDataBase
{
	#region Constructors

	public RecordableCampaingLoadingData() : base()
	{
		levelEditionHelper = new LevelEditionHelper ();
		// The lists must exist before Initialize on the last line, because the handlers it
		// triggers add to them.
		resourceContainerBuildingsData = new List<ResourceBuildingLoadingData> ();
		resourceProducerBuildingsData = new List<ResourceProducerBuildingLoadingData> ();
		dragonNestsData = new List<DragonNestLoadingData> ();
		armyBuildingsData = new List<ArmyBuildingLoadingData> ();
		armyUpgraderBuildingsData = new List<ArmyUpgraderBuildingData> ();
		commonBuildingsData = new List<KingdomBuildingLoadingData>();
		staticObstaclesLoadingData = new List<ObstacleLoadingData>();

		// Handlers run in subscription order, so the base class handles each element before it is
		// filed into a list.
		levelEditionHelper.AddBuilding += base.AddBuilding;
		levelEditionHelper.AddBuilding += AddBuildingToList;
		levelEditionHelper.AddObstacle += base.AddObstacle;
		levelEditionHelper.AddObstacle += AddObstacleToList;
		// Loading happens once, synchronously inside the constructor, so the data reflects the
		// scene at the moment of construction.
		levelEditionHelper.Initialize ();
	}

	#endregion

	#region Fields

	private LevelEditionHelper levelEditionHelper;

	private List<ResourceBuildingLoadingData> resourceContainerBuildingsData;
	private List<ResourceProducerBuildingLoadingData> resourceProducerBuildingsData;
	private List<DragonNestLoadingData> dragonNestsData;
	private List<ArmyBuildingLoadingData> armyBuildingsData;
	private List<ArmyUpgraderBuildingData> armyUpgraderBuildingsData;
	private List<KingdomBuildingLoadingData> commonBuildingsData;
	private List<ObstacleLoadingData> staticObstaclesLoadingData;
	
	#endregion

	#region Properties

	protected override List<ResourceBuildingLoadingData> ResourceContainerBuildingsData
	{
		get 
		{
			return resourceContainerBuildingsData;
		}
	}

	protected override List<ResourceProducerBuildingLoadingData> ResourceProducerBuildingsData
	{
		get 
		{
			return resourceProducerBuildingsData;
		}
	}

	protected override List<DragonNestLoadingData> DragonNestsData
	{
		get 
		{
			return dragonNestsData;
		}
	}

	protected override List<ArmyBuildingLoadingData> ArmyBuildingsData
	{
		get 
		{
			return armyBuildingsData;
		}
	}

	protected override List<ArmyUpgraderBuildingData> ArmyUpgraderBuildingsData
	{
		get 
		{
			return armyUpgraderBuildingsData;
		}
	}

	protected override List<KingdomBuildingLoadingData> CommonBuildingsData
	{
		get
		{
			return commonBuildingsData;
		}
	}
	
	protected override List<KingdomElementLoadingData> ElementsUnderConstructionData
	{
		get
		{
			// A new empty list is built on each read, so anything added through this property is
			// discarded.
			return new List<KingdomElementLoadingData>();
		}
	}
	
	protected override List<ObstacleLoadingData> StaticObstaclesLoadingData
	{
		get
		{
			return staticObstaclesLoadingData;
		}
	}
	
	protected override List<ObstacleLoadingData> MovingObstaclesLoadingData
	{
		get
		{
			return new List<ObstacleLoadingData>();
		}
	}
	
	protected override List<DragonDecorationLoadingData> DecorationsLoadingData
	{
		get
		{
			return new List<DragonDecorationLoadingData>();
		}
	}

	#endregion

	#region Methods

	private void AddBuildingToList(BuildingLoadingData building)
	{
		// The first matching test wins, so a producer building is filed only as a producer even if
		// it would also pass the resource-building test below.
		if (building is ResourceProducerBuildingLoadingData)
		{
			resourceProducerBuildingsData.Add( building as ResourceProducerBuildingLoadingData);
		}
		else if (building is ResourceBuildingLoadingData)
		{
			resourceContainerBuildingsData.Add( building as ResourceBuildingLoadingData);
		}
		else if (building is DragonNestLoadingData)
		{
			dragonNestsData.Add( building as DragonNestLoadingData);
		}
		else if (building is ArmyBuildingLoadingData)
		{
			armyBuildingsData.Add( building as ArmyBuildingLoadingData);
		}
		else if (building is ArmyUpgraderBuildingData)
		{
			armyUpgraderBuildingsData.Add( building as ArmyUpgraderBuildingData);
		}
		else
		{
			// Anything else is cast to KingdomBuildingLoadingData; an object of another type would
			// be added as null.
			commonBuildingsData.Add( building as KingdomBuildingLoadingData);
		}
	}

	private void AddObstacleToList(ObstacleLoadingData obstacle)
	{
		staticObstaclesLoadingData.Add (obstacle);
	}

	#endregion
}
