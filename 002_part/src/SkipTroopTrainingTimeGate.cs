using System.Collections.Generic;

/// <summary>
/// Checks for skipping the training of the troop in production: the player must hold the skip
/// cost.
/// </summary>
public class SkipTroopTrainingTimeGate : OperationConditions
{
    public int playerResourceAmount;
    public int costResourceAmount;

    public override List<Availability> FailedAvailabilityCases
    {
        get
        {
            List<Availability> result = new List<Availability>();
            if (playerResourceAmount < costResourceAmount)
            {
                result.Add(Availability.INSUFFICIENT_RESOURCES);
            }

            return result;
        }
    }
}
