/*
 * Checks whether a guild can be created from a name, a description and a resource cost, and reacts
 * to the first failure it finds. ValidateCrateGuild fills a GuildOracleConditions with both texts,
 * the cost and how much of the cost's resource the town holds, then reads the failed cases. A
 * resource shortfall starts the purchase flow with the three public callbacks; a text failure
 * shows a localized alert.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildOracleValidations 
{
    private const string MENSSAGE_VALIDATION_TEXT_FIELDS_KEY = "GUILD_CREATE_COMPONENT_VALIDATION_TEXT_FIELDS";

    public System.Action onSuccessPuchase;
    public System.Action onShopOpen;
    public System.Action onShopClose;

    private static IUIMessagesForEditionValidation MessagesForValidation
    {
        get
        {
            return Locator.UIForMyTown.MessagesForValidation;
        }
    }

    public Availability ValidateCrateGuild(ResourceAmount costResourceAmount, string textName, string textDescription)
    {
        GuildOracleConditions guildConditions = new GuildOracleConditions();
        guildConditions.textName = textName;
        guildConditions.textDescription = textDescription;
		guildConditions.playerResourceAmount    = TownManager.Instance.MyTownResources.GetAmount(costResourceAmount.resourceType);
        guildConditions.costCreateAmount = costResourceAmount.amount;

        List<Availability> errorsFound = guildConditions.FailedAvailabilityCases;

        // Shortfall is tested first, so when resources and texts both fail only the purchase flow
        // runs and no text alert appears.
        if (errorsFound.Contains(Availability.NotEnoughPlayerResources))
        {
			ResourceAmount missingResourceAmount = ResourceAmount.GetMissingResourceAmount(costResourceAmount);
            PreEditionOperationValidator.ValidatePurchase(missingResourceAmount, missingResourceAmount.Price, onSuccessPuchase, onShopOpen, onShopClose);
        }
        else if (errorsFound.Contains(Availability.TextfieldValidationFail))
        {
            Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(MENSSAGE_VALIDATION_TEXT_FIELDS_KEY));
        }

        // The result comes from the conditions object itself, whichever branch above ran.
        return guildConditions.Availability;
    }
}
