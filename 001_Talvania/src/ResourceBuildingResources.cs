using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The resources of an enemy building as it is damaged: what is left in it follows its health, so
/// a building at half health has given up half of what it held.
/// </summary>
public class ResourceBuildingResources
{
    private ResourceAmountContainer initialResources;

    public ResourceBuildingResources(ResourceContainerForEnemyTownBuilding container)
    {
        RemainingResources = container;
        initialResources = container.GetAmounts();
        ResourceTypes = new List<int>();
        foreach (ResourceAmount amount in container.GetResourceAmountList().list)
        {
            if (amount.amount > 0)
            {
                ResourceTypes.Add(amount.resourceType);
            }
        }
    }

    /// <summary>
    /// The types the building held any of when loaded.
    /// </summary>
    public List<int> ResourceTypes { get; private set; }

    public ResourceContainer RemainingResources { get; private set; }

    /// <summary>
    /// Takes out of the building what it should no longer hold at this health ratio, and returns
    /// it. With 1000 held, 0.6 takes 400; a later 0.5 takes 100 more.
    /// </summary>
    public ResourceAmountContainer GetReourcesToSteal(float healthRatio)
    {
        ResourceAmountContainer toSteal = new ResourceAmountContainer();
        foreach (int resourceType in ResourceTypes)
        {
            int shouldRemain = Mathf.CeilToInt(initialResources.GetAmount(resourceType) * Mathf.Clamp01(healthRatio));
            int remaining = RemainingResources.GetAmount(resourceType);
            if (remaining > shouldRemain)
            {
                toSteal.SetAmount(resourceType, remaining - shouldRemain);
                RemainingResources.SetAmount(resourceType, shouldRemain);
            }
        }
        return toSteal;
    }
}
