/*
 * Raid resource container whose amounts and capacities are filled from stolen battle loot or
 * copied from another container.
 */
using System;
using UnityEngine;

public class ResourceContainerForRaid : ResourceContainer
{
    public ResourceContainerForRaid(UnityEngine.Object parent) : base(parent)
    {
    }
    
    protected override bool CanSetAmount(int resourceType)
    {
        return base.CanSetAmount(resourceType);
    }
    
    public void AddBattleStolenResources(ResourceAmountContainer amounts)
    {
        // Each of the six types is clamped to the range 0 to capacity: with 900 held, 300 stolen
        // and a capacity of 1000, the amount becomes 1000.
        for(int i = 0; i < 6; ++i)
        {
            SetAmount(i, Mathf.Clamp(GetAmount(i) + amounts.GetAmount(i), 0, GetCapacity(i)));
        }
    }
    
    public void UpdateCapacity(int resourceType, int capacity)
    {
        SetCapacity(resourceType, capacity);
    }
    
    public void CopyFrom(ResourceContainer resourceContainer)
    {
        // Only types in the source list are copied, capacity before amount; other types keep their
        // values.
        foreach(ResourceAmount resource in resourceContainer.GetResourceAmountList().list)
        {
            SetCapacity(resource.resourceType, resourceContainer.GetCapacity(resource.resourceType));
            SetAmount(resource.resourceType, resource.amount);
        }
    }
}
