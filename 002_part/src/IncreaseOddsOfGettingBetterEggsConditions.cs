/*
 * Blocks raising egg odds when the player's resource amount is below the cost; an amount equal to
 * the cost passes.
 */
using System.Collections.Generic;

public class IncreaseOddsOfGettingBetterEggsConditions : OperationConditions
{
    public int playerResourceAmount;
    /// <summary>
    /// Starts at int.MaxValue, so an unset cost reports NotEnoughResources for any amount short of
    /// int.MaxValue.
    /// </summary>
    public int costResourceAmount = int.MaxValue;
	public IncreaseOddsOfGettingBetterEggsConditions(): base (){
	}
    public override List<Availability> FailedAvailabilityCases {
        get {
            List<Availability> result = new List<Availability>();

            if (this.playerResourceAmount < this.costResourceAmount) {
                result.Add (Availability.NotEnoughResources);
            }
    
            return result;
        }
    }
}
