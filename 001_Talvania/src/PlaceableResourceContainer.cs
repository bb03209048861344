/// <summary>
/// Moves resources into and out of this building's per-type amounts. Each request is clamped to the
/// room left or to the amount held, and the out parameter reports how much actually moved. Each
/// call reads the current amount, then writes back the new one.
/// </summary>
public abstract class PlaceableResourceContainer : PlaceableResourceBuilding
{
    protected PlaceableResourceContainer(){}

    public void TryStoreResource(int type, int desiredAmountToStore, out int actualAmountStored)
    {
        int resourceCapacity = Resources.GetCapacity(type);
        // A capacity of zero or less means this type cannot be stored here: nothing is written and
        // 0 is reported.
        if (resourceCapacity > 0)
        {
            int currentResourceAmount = Resources.GetAmount(type);
            int availableCapacity = resourceCapacity - currentResourceAmount;
            // Example: capacity 100, amount 70, request 50 gives room 30, which is not above 50,
            // so the amount fills to 100 and 30 is reported. A request equal to the room also
            // takes the else branch, with the same result.
            if (availableCapacity > desiredAmountToStore)
            {
                currentResourceAmount += desiredAmountToStore;
                actualAmountStored = desiredAmountToStore;
            }
            else
            {
                currentResourceAmount = resourceCapacity;
                actualAmountStored = availableCapacity;
            }
            Resources.SetAmount(type, currentResourceAmount);
        }
        else
        {
            actualAmountStored = 0;
        }
    }

    public void TrySpendResource(int type, int desiredAmountToSpend, out int actualAmountSpent)
    {
        int currentResourceAmount = Resources.GetAmount(type);
        // When nothing is held, 0 is reported and the amount is not rewritten.
        if (currentResourceAmount > 0)
        {
            // Example: holding 20 and asked for 30, it spends 20 and leaves 0.
            if (currentResourceAmount > desiredAmountToSpend)
            {
                actualAmountSpent = desiredAmountToSpend;
                currentResourceAmount -= desiredAmountToSpend;
            }
            else
            {
                actualAmountSpent = currentResourceAmount;
                currentResourceAmount = 0;
            }
            Resources.SetAmount(type, currentResourceAmount);
        }
        else
        {
            actualAmountSpent = 0;
        }
    }
    
}
