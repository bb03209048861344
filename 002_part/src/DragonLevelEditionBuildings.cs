/*
 * Defines level-editor building components, one for each building category. Each one keeps its own
 * serialized loading-data asset and hands it to the shared LevelEditionBuilding base through the
 * BuildingData override, so the base class can work with the data without knowing its concrete
 * type. The two resource variants also expose the stored resource amounts held in their data
 * asset.
 */
using UnityEngine;

public class ArmyLevelEditionBuilding : LevelEditionBuilding
{
	[SerializeField] ArmyBuildingLoadingData buildingData;
	/// <summary>
	/// Returning the typed field as the base data type is how every subclass plugs its asset into
	/// the base class.
	/// </summary>
	protected override BuildingLoadingData BuildingData { get { return buildingData; } }
}

public class ArmyUpgraderLevelEditionBuilding : LevelEditionBuilding
{
	[SerializeField] ArmyUpgraderBuildingData buildingData;
	protected override BuildingLoadingData BuildingData { get { return buildingData; } }
}

public class CommonLevelEditionBuilding : LevelEditionBuilding
{
	[SerializeField] KingdomBuildingLoadingData buildingData;
	protected override BuildingLoadingData BuildingData { get { return buildingData; } }
}

public class DragonNestLevelEdition : LevelEditionBuilding
{
	[SerializeField] DragonNestLoadingData buildingData;
	protected override BuildingLoadingData BuildingData { get { return buildingData; } }
}

public class ResourceLevelEditionBuilding : LevelEditionBuilding
{
	[SerializeField] ResourceBuildingLoadingData buildingData;
	protected override BuildingLoadingData BuildingData { get { return buildingData; } }

	/// <summary>
	/// Reads the stored amounts straight from this component's serialized data asset.
	/// </summary>
	public ResourceAmountList StoredResources
	{
		get { return buildingData.StoredResources; }
	}
}

public class ResourceProducerLevelEditionBuilding : LevelEditionBuilding
{
	[SerializeField] ResourceProducerBuildingLoadingData buildingData;
	protected override BuildingLoadingData BuildingData { get { return buildingData; } }

	public ResourceAmountList StoredResources
	{
		get { return buildingData.StoredResources; }
	}
}
