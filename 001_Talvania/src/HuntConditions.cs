using System.Collections.Generic;

/// <summary>
/// Checks for hunting a moving obstacle: besides a builder and the cost, the trap needs a valid
/// place on the grid, which is checked first.
/// </summary>
public class HuntConditions : RemoveConditions
{
    public int lowestTileRow;
    public int lowestTileColumn;
    public int size;

    public override List<Availability> FailedAvailabilityCases
    {
        get
        {
            List<Availability> result = base.FailedAvailabilityCases;
            if (!EditionOperationValidator.IsValidPositionForElement(lowestTileRow, lowestTileColumn, size))
            {
                result.Insert(0, Availability.InvalidTrapLocation);
            }

            return result;
        }
    }
}
