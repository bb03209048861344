using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The resources that one building stores. The types are the ones the building's data names as
/// stored, and the ones its loading data holds; each gets the capacity the subclass gives it.
/// </summary>
public abstract class ResourceContainerForBuilding : ResourceContainer
{
    private List<int> resourceTypes = new List<int>();

    protected ResourceContainerForBuilding(BasicBuildingInfo parent) : base(parent)
    {
        ParentBuilding = parent;
    }

    protected BasicBuildingInfo ParentBuilding { get; private set; }

    public List<int> ResourceTypes
    {
        get { return resourceTypes; }
    }

    protected abstract int GetBuildingCapacity(int resourceType, ResourceAmountList parentResourceAmounts);

    /// <summary>
    /// The building's model is where its resources are shown; the container keeps only the
    /// amounts.
    /// </summary>
    public void OnParentLoaded(ResourceAmountList storedResources, Transform modelTransform)
    {
        resourceTypes.Clear();
        BuildingData data;
        if (GlobalParams.Instance.BuildingsData.buildingsData.TryGetValue(ParentBuilding.Subtype, out data)
            && data.resourceBuildingExtraData != null)
        {
            resourceTypes.AddRange(data.resourceBuildingExtraData.storedResourceTypes);
        }
        foreach (ResourceAmount resource in storedResources.list)
        {
            if (!resourceTypes.Contains(resource.resourceType))
            {
                resourceTypes.Add(resource.resourceType);
            }
        }
        UpdateCapacities(storedResources);
        foreach (int resourceType in resourceTypes)
        {
            SetAmount(resourceType, storedResources.GetAmount(resourceType));
        }
    }

    /// <summary>
    /// Asked again when the building changes level.
    /// </summary>
    public void UpdateCapacities(ResourceAmountList parentResourceAmounts)
    {
        foreach (int resourceType in resourceTypes)
        {
            SetCapacity(resourceType, GetBuildingCapacity(resourceType, parentResourceAmounts));
        }
    }
}
