/*
 * Lists the reasons a healing skip is blocked: the dragon is not healing, or there are too few
 * resources.
 */
using System.Collections.Generic;

public class SkipTimeGateHealingConditions : OperationConditions
{
    public int playerResourceAmount;
    public bool isHealing;
    /// <summary>
    /// int.MaxValue makes an unset cost fail the resource check.
    /// </summary>
    public int costResourceAmount = int.MaxValue;
	public SkipTimeGateHealingConditions(): base (){
	}

    public override List<Availability> FailedAvailabilityCases {
        get {
            List<Availability> result = new List<Availability>();

            if (!this.isHealing) {
                // A dragon that is not healing reports BreedingNotInCooldown, the same value the
                // breeding skip uses.
                result.Add(Availability.BreedingNotInCooldown);
            }

            if (this.playerResourceAmount < this.costResourceAmount) {
                result.Add (Availability.NotEnoughResources);
            }
    
            return result;
        }
    }
}
