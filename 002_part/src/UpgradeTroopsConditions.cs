using System.Collections.Generic;

/// <summary>
/// Checks for starting a troop upgrade in the boot camp: no upgrade running, a next level to
/// reach, a boot camp of the level that level needs, and enough resources.
/// </summary>
public class UpgradeTroopsConditions : OperationConditions
{
    public int bootcampLevelRequired;
    public int currentBootcampLevel;
    public bool isUpgrading;
    public bool nextLevelExists;
    public int costResourceAmount;
    public int playerResourceAmount;

    public override List<Availability> FailedAvailabilityCases
    {
        get
        {
            List<Availability> result = new List<Availability>();
            if (isUpgrading)
            {
                result.Add(Availability.UnitInUpgrade);
            }

            if (!nextLevelExists)
            {
                result.Add(Availability.MaximumTroopLevelReached);
            }

            if (currentBootcampLevel < bootcampLevelRequired)
            {
                result.Add(Availability.BootCampLevelTooLow);
            }

            if (playerResourceAmount < costResourceAmount)
            {
                result.Add(Availability.NotEnoughResources);
            }

            return result;
        }
    }
}
