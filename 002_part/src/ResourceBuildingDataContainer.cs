/*
 * Base for resource buildings: after the shared building data is built, each stored resource type
 * is recorded as an int in resource extra data.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public abstract class ResourceBuildingDataContainer : BuildingDataContainer
{
	[SerializeField]
	[DataSource(DataSourceType.General)]
	protected List<ResourceType> storedResourceTypes;
	
	public override BuildingData CreateBuildingData()
	{
		BuildingData buildingData = base.CreateBuildingData();
		buildingData.resourceBuildingExtraData = new ResourceBuildingExtraData();
		foreach(ResourceType resourceType in storedResourceTypes) {
			buildingData.resourceBuildingExtraData.storedResourceTypes.Add((int)resourceType);
		}
		return buildingData;
	}
}
