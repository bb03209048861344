/*
 * Takes the player's essence and a level-up cost once, at construction, and reports
 * NotEnoughResources when the essence is below the cost; equal amounts pass.
 */
using System.Collections.Generic;

public class LevelUpDragonConditions : OperationConditions
{
    private int playerEssenceAmount;
    private int costLevelUpAmount;

    /// <summary>
    /// Both ints are copied here, so a later change in the player's essence needs a new instance.
    /// </summary>
    public LevelUpDragonConditions(int playerEssence, int costLevelUp) : base()
    {
        this.playerEssenceAmount = playerEssence;
        this.costLevelUpAmount = costLevelUp;
    }

    public override List<Availability> FailedAvailabilityCases {
        get {
            List<Availability> result = new List<Availability>();
            if (this.playerEssenceAmount < this.costLevelUpAmount)
            {
                result.Add(Availability.NotEnoughResources);
            }
            return result;
        }
    }
}
