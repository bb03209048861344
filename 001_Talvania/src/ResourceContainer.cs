using UnityEngine;

/// <summary>
/// Amounts of resources, each kept between zero and its capacity. The parent is the object the
/// resources belong to, named in the warnings.
/// </summary>
public class ResourceContainer
{
    protected Object parent;

    private ResourceAmountList amounts = new ResourceAmountList();
    private ResourceAmountList capacities = new ResourceAmountList();

    public ResourceContainer(Object parent)
    {
        this.parent = parent;
    }

    public virtual int GetAmount(int resourceType)
    {
        return amounts.GetAmount(resourceType);
    }

    public virtual int GetCapacity(int resourceType)
    {
        return capacities.GetAmount(resourceType);
    }

    public int GetFreeSpace(int resourceType)
    {
        return Mathf.Max(0, GetCapacity(resourceType) - GetAmount(resourceType));
    }

    /// <summary>
    /// The amount is clamped to the range 0 to capacity; a type that can't be set keeps its amount.
    /// </summary>
    public virtual void SetAmount(int resourceType, int amount)
    {
        if (CanSetAmount(resourceType))
        {
            amounts.SetAmount(resourceType, Mathf.Clamp(amount, 0, GetCapacity(resourceType)));
        }
    }

    protected virtual bool CanSetAmount(int resourceType)
    {
        return true;
    }

    protected void SetCapacity(int resourceType, int capacity)
    {
        capacities.SetAmount(resourceType, capacity);
    }

    /// <summary>
    /// The amount of every type that was ever set.
    /// </summary>
    public ResourceAmountList GetResourceAmountList()
    {
        return amounts;
    }

    public ResourceAmountContainer GetAmounts()
    {
        ResourceAmountContainer container = new ResourceAmountContainer();
        foreach (ResourceAmount resource in amounts.list)
        {
            container.SetAmount(resource.resourceType, GetAmount(resource.resourceType));
        }
        return container;
    }
}
