/*
 * Resource container with an inspector-chosen subtype whose stored amounts are read from resource
 * building loading data.
 */
using UnityEngine;

public class DragonPlaceableResourceContainer  : PlaceableResourceContainer 
{
	[SerializeField]
	BuildingSubtype subtype;
	public override int Subtype { get { return (int)subtype; } }
	
	public override ResourceAmountList GetStoredResourceAmountList(BuildingLoadingData data)
	{
		return (data as ResourceBuildingLoadingData).StoredResources;
	}
}
