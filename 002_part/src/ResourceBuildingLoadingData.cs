/*
 * Keeps a building's resources in two forms. containedResources is loaded and saved.
 * storedResources has no load attribute; it is filled either by SetAmount or lazily from
 * containedResources. Only containedResources reaches ToHashTable, so amounts set through
 * SetAmount are not written out here.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ResourceBuildingLoadingData : KingdomBuildingLoadingData
{	
	private const string CONTAINED_ROSOURCES = "containedResources";

	#region Fields
	[SerializeField]
	[DataSourceAttribute(DataSourceType.Mandatory)]
	protected DragonResourceAmountList containedResources = new DragonResourceAmountList();

	protected ResourceAmountList storedResources = new ResourceAmountList(); 
	#endregion
	
	#region Properties
	public ResourceAmountList StoredResources 
	{ 
		get 
		{ 
			// Rebuilds the list from containedResources whenever it is null or empty. A non-empty
			// list is returned as it is, even if containedResources has changed since.
			if (storedResources == null || storedResources.list.Count == 0)
			{
				storedResources = GetResourceAmountList();
			}
			return storedResources; 
		} 
	}
	#endregion
	
	#region Implementation
	public void SetAmount(int resourceType, int amount)
	{
		storedResources.SetAmount(resourceType, amount);
	}
	
	public ResourceAmountList GetResourceAmountList()
	{
		ResourceAmountList resourceList = new ResourceAmountList();
		
		foreach(DragonResourceAmount dragonResourceAmount in containedResources.list)
		{
			resourceList.list.Add(dragonResourceAmount.GetResourceAmount());
		}
		
		// An empty list is still returned, but a warning naming the subtype is logged first.
		if (resourceList.list.Count == 0)
		{
			Debug.LogWarning("Missing resource type for resource building (" + subtype + ")");
		}
		
		return resourceList;
	}
	#endregion
	
	#region Base Overrides
		
	public override Hashtable ToHashTable()
	{
		var loadingData = base.ToHashTable();
		loadingData.Add(CONTAINED_ROSOURCES, containedResources.ToHashTable());
	
		return loadingData;
	}
	#endregion
}
