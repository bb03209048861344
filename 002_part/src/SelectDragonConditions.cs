/*
 * Blocks selecting another dragon once 3 are already selected.
 */
using System.Collections.Generic;

public class SelectDragonConditions : OperationConditions
{
    private const int MAX_ACTIVE_DRAGONS = 3;

    public int selectedDragonsCount;

    public SelectDragonConditions()
        : base()
    {
    }

    public override List<Availability> FailedAvailabilityCases {
        get {
            List<Availability> result = new List<Availability>();
            // With 2 selected it passes, so the count can reach 3; at 3 or more it fails.
            if (this.selectedDragonsCount >= MAX_ACTIVE_DRAGONS)
            {
                result.Add(Availability.MaximumDragonsAlreadySelected);
            }
            return result;
        }
    }
}
