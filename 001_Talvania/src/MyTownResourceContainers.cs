using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The resources of the player's own town. A type that the town's containers store (the castle,
/// the depots) is the sum of what they hold, and is stored and spent through them in their order;
/// any other type (the hard currency) is held here, without a limit.
/// </summary>
public class MyTownResourceContainers : ResourceContainer
{
    private List<PlaceableResourceContainer> containers = new List<PlaceableResourceContainer>();

    public MyTownResourceContainers(Object parent) : base(parent)
    {
    }

    public void AddContainer(PlaceableResourceContainer container)
    {
        if (!containers.Contains(container))
        {
            containers.Add(container);
        }
    }

    public void RemoveContainer(PlaceableResourceContainer container)
    {
        containers.Remove(container);
    }

    private bool IsStoredInContainers(int resourceType)
    {
        foreach (PlaceableResourceContainer container in containers)
        {
            if (container.Resources.GetCapacity(resourceType) > 0)
            {
                return true;
            }
        }
        return false;
    }

    public override int GetAmount(int resourceType)
    {
        if (!IsStoredInContainers(resourceType))
        {
            return base.GetAmount(resourceType);
        }
        int amount = 0;
        foreach (PlaceableResourceContainer container in containers)
        {
            amount += container.Resources.GetAmount(resourceType);
        }
        return amount;
    }

    public override int GetCapacity(int resourceType)
    {
        if (!IsStoredInContainers(resourceType))
        {
            return int.MaxValue;
        }
        int capacity = 0;
        foreach (PlaceableResourceContainer container in containers)
        {
            capacity += container.Resources.GetCapacity(resourceType);
        }
        return capacity;
    }

    /// <summary>
    /// The containers are filled or emptied until they hold the amount, as far as they can.
    /// </summary>
    public override void SetAmount(int resourceType, int amount)
    {
        if (!IsStoredInContainers(resourceType))
        {
            base.SetAmount(resourceType, amount);
            return;
        }
        int current = GetAmount(resourceType);
        if (amount > current)
        {
            int notStored;
            Store(resourceType, amount - current, out notStored);
        }
        else if (amount < current)
        {
            Spend(resourceType, current - amount);
        }
    }

    /// <summary>
    /// What doesn't fit in the containers is given back in amountNotStored.
    /// </summary>
    public void Store(int resourceType, int amount, out int amountNotStored)
    {
        if (!IsStoredInContainers(resourceType))
        {
            base.SetAmount(resourceType, base.GetAmount(resourceType) + amount);
            amountNotStored = 0;
            return;
        }
        int amountLeft = amount;
        foreach (PlaceableResourceContainer container in containers)
        {
            if (amountLeft <= 0)
            {
                break;
            }
            int stored;
            container.TryStoreResource(resourceType, amountLeft, out stored);
            amountLeft -= stored;
        }
        amountNotStored = amountLeft;
    }

    /// <summary>
    /// Never takes an amount below zero.
    /// </summary>
    public void Spend(int resourceType, int amount)
    {
        if (!IsStoredInContainers(resourceType))
        {
            base.SetAmount(resourceType, base.GetAmount(resourceType) - amount);
            return;
        }
        int amountLeft = amount;
        foreach (PlaceableResourceContainer container in containers)
        {
            if (amountLeft <= 0)
            {
                break;
            }
            int spent;
            container.TrySpendResource(resourceType, amountLeft, out spent);
            amountLeft -= spent;
        }
    }
}
