using System.Collections.Generic;

/// <summary>
/// Checks for starting a building upgrade: no troop upgrade running in it, no boost running, a
/// free builder and enough resources, in that order.
/// </summary>
public class UpgradeConditions : BuildingOperationConditions
{
    public bool unitInUpgrade;
    public bool isBoosting;

    public override List<Availability> FailedAvailabilityCases
    {
        get
        {
            List<Availability> result = new List<Availability>();
            if (unitInUpgrade)
            {
                result.Add(Availability.UnitInUpgrade);
            }

            if (isBoosting)
            {
                result.Add(Availability.IsBoosting);
            }

            result.AddRange(base.FailedAvailabilityCases);
            return result;
        }
    }
}
