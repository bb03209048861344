/// <summary>
/// Builds shield purchase conditions from cooldown state, player resources and cost, asks the UI to
/// offer buying resources when they fall short, and returns overall availability.
/// </summary>
public class ShieldValidator
{
    public Availability ValidatePurchase(bool shieldIsInCooldown, int playerResourceAmount, int costResourceAmount)
    {
        var result = new PurchaseShieldConditions(shieldIsInCooldown, playerResourceAmount, costResourceAmount);
        var failedConditions = result.FailedAvailabilityCases;

        if (failedConditions.Contains(Availability.NotEnoughResources))
        {
            Locator.UIForMyTown.MessagesForValidation.ShowPurchaseResourceToBuyResourcesConfirmation(null, null);
        }

        return result.Availability;
    }
}
