/*
 * Builds the loading-data object for a new building from its numeric subtype.
 * GetBuildingLoadingData picks the data class for each subtype and falls back to the plain base
 * class. CreateKingdomBuildingLoadingData then gives resource buildings a zero amount for each
 * stored resource type listed in the global building data. Last, it fills in the id, the subtype
 * and a copy of the lowest tile.
 */
using UnityEngine;

public class BuildingLoadingDataFactory
{
	#region Implementation

	public KingdomBuildingLoadingData CreateKingdomBuildingLoadingData(int subtype, string id, Tile lowestTile)
	{
		// Any int casts to the enum; values with no matching case reach the default branch.
		var buildingSubtype = (BuildingSubtype)subtype;
		
		var buildingLoadingData = GetBuildingLoadingData(buildingSubtype);
		
		// ResourceProducerBuildingLoadingData derives from ResourceBuildingLoadingData, so
		// producer subtypes also get their resources set here.
		if (buildingLoadingData is ResourceBuildingLoadingData)
			SetBuildingResources((buildingLoadingData as ResourceBuildingLoadingData), subtype);
		
		buildingLoadingData.id = id;
		buildingLoadingData.subtype = buildingSubtype;
		// A fresh Tile is built from the row and column instead of keeping the passed-in value.
		buildingLoadingData.lowestTile = new Tile(lowestTile.row, lowestTile.column);
		
		return buildingLoadingData;
	}
	
	public static KingdomBuildingLoadingData GetBuildingLoadingData(BuildingSubtype buildingSubtype)
	{
		switch (buildingSubtype)
		{
			case BuildingSubtype.Castle:
			case BuildingSubtype.LumberDepot:
			case BuildingSubtype.LumberMill:
				
				return new ResourceProducerBuildingLoadingData();
				
			case BuildingSubtype.IronMine:
			case BuildingSubtype.IronDepot:
				
				return new ResourceProducerBuildingLoadingData();
				
			case BuildingSubtype.BrightsteelLab:
			case BuildingSubtype.BrightsteelDepot:
				
				return new ResourceProducerBuildingLoadingData();
				
			case BuildingSubtype.DragonDen:
				
				return new ResourceBuildingLoadingData();
				
			case BuildingSubtype.DragonNest:
				
				return new DragonNestLoadingData();
				
			case BuildingSubtype.SummoningPortal:

				return new ArmyBuildingLoadingData();
				
			case BuildingSubtype.BootCamp:
				
				return new ArmyUpgraderBuildingData();

			default:
				return new KingdomBuildingLoadingData();
		}
	}
	
	private void SetBuildingResources(ResourceBuildingLoadingData resourceBuildingLoadingData, int buildingSubtype)
	{
		var buildingData = GlobalParams.Instance.BuildingsData.GetData(buildingSubtype);
				
		foreach (int resourcesType in buildingData.resourceBuildingExtraData.storedResourceTypes)
		{	
			// Writes into the unsaved stored list, one zero entry per resource type from the
			// global building data.
			resourceBuildingLoadingData.SetAmount(resourcesType, 0);
		}
	}
	#endregion
}
