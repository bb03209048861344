/*
 * Turns a cooldown flag and two resource amounts, fixed when the object is built, into the list of
 * reasons a shield purchase is refused. An empty list means none applies.
 */
using System.Collections.Generic;

/// <summary>
/// Checks for buying a shield: no shield cooldown running and enough resources.
/// </summary>
public class PurchaseShieldConditions : OperationConditions
{
    private bool shieldIsInCooldown;
    private int playerResourceAmount;
    private int costResourceAmount;

    public PurchaseShieldConditions(bool shieldIsInCooldown, int playerResourceAmount, int costResourceAmount) : base()
    {
        this.shieldIsInCooldown = shieldIsInCooldown;
        this.playerResourceAmount = playerResourceAmount;
        this.costResourceAmount = costResourceAmount;
    }

    public override List<Availability> FailedAvailabilityCases
    {
        get
        {
            // A new list is built on every read. The two checks are independent, so both cases can
            // appear, with the cooldown first.
            List<Availability> result = new List<Availability>();
            if (shieldIsInCooldown)
            {
                result.Add(Availability.ShieldInCooldown);
            }

            // Equal amounts pass: holding 100 against a cost of 100 adds nothing.
            if (playerResourceAmount < costResourceAmount)
            {
                result.Add(Availability.NotEnoughResources);
            }

            return result;
        }
    }
}
