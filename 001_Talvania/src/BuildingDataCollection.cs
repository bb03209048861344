using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BuildingDataCollection
{
	public Dictionary<int, BuildingData> buildingsData = new Dictionary<int, BuildingData>();

	public BuildingData GetData(int subtype)
	{
		// Throws KeyNotFoundException when the subtype was never added.
		return buildingsData[subtype];
	}

	public void AddBuildingData(int subtype, BuildingData data)
	{
		// A duplicate subtype keeps the first definition and only logs a warning.
		if (buildingsData.ContainsKey(subtype))
		{
			Debug.LogWarning("Buildings data contains more than one definition for " + Locator.ReadableNameProvider.GetBuildingName(subtype));
		}
		else
		{
			buildingsData.Add(subtype, data);
		}
	}

	/// <summary>
	/// Returns the subtype of the resource container that stores the given resource type.
	/// </summary>
	/// <param name="resourceType">THE RESOURCE TYPE, not the subtype</param>
	public int GetResourceContainerSubtype(int resourceType)
	{
		foreach (KeyValuePair<int,BuildingData> bD in buildingsData)
		{
			// Main buildings are skipped even if they store resources, so only dedicated
			// containers are matched.
			if (!GlobalParams.Instance.GameInfo.IsMainBuilding(bD.Key) && bD.Value.resourceBuildingExtraData != null)
			{
				// Only the first stored type is compared; an empty list throws here.
				if (bD.Value.resourceBuildingExtraData.storedResourceTypes[0] == resourceType)
				{
					return bD.Key;
				}
			}
		}
		// -1 means no container stores this resource type.
		return -1;
	}
}
