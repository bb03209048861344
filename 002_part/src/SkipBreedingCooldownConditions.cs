/*
 * Lists the reasons a breeding-cooldown skip is blocked: neither dragon is in cooldown, or there
 * are too few resources. Both reasons can appear together.
 */
using System.Collections.Generic;

public class SkipBreedingCooldownConditions : OperationConditions
{
    public int playerResourceAmount;
    /// <summary>
    /// The defaults treat both dragons as in cooldown and the cost as unaffordable until the caller
    /// sets real values.
    /// </summary>
    public bool dragon1IsInCooldown = true;
    public bool dragon2IsInCooldown = true;
    public int costResourceAmount = int.MaxValue;
	public SkipBreedingCooldownConditions(): base (){
	}

    public override List<Availability> FailedAvailabilityCases {
        get {
            List<Availability> result = new List<Availability>();

            // One dragon in cooldown is enough to allow the skip.
            if (!this.dragon1IsInCooldown && !this.dragon2IsInCooldown) {
                result.Add(Availability.BreedingNotInCooldown);
            }

            if (this.playerResourceAmount < this.costResourceAmount) {
                result.Add (Availability.NotEnoughResources);
            }
    
            return result;
        }
    }
}
