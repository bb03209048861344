/*
 * Fills in and shows the pop-ups and alert messages for town edit actions such as releasing
 * builders, cancelling obstacle timers, boosting buildings and buying missing resources. Most
 * methods fetch a PopUpData from the EditionOperationValidator by an Availability value, set its
 * button cost and press callback, and pass it to Locator.PopUp.Show with title and description
 * replacement arrays. Purchase flows chain pop-ups: if the town lacks the resource used to buy
 * other resources, the resource button opens a second pop-up whose accept button opens the shop's
 * Funds category. Button-less notices go through UIForMyTown.OnAlertMessageRequired instead.
 */
using System;
using UnityEngine;

public class UIMessagesForEditionValidation : MonoBehaviour, IUIMessagesForEditionValidation {
    /// <summary>
    /// Type id of the resource spent to buy other resources, read from GameInfo on every access.
    /// </summary>
    private int ResourceTypeToBuyResources {
        get {
            return GlobalParams.Instance.GameInfo.GetResourceToBuyResourcesType();
        }
    }

    /// <summary>
    /// Re-read on each access, so the check in ShowPurchaseResourceConfirmation uses the town's
    /// holdings at the moment the pop-up is built.
    /// </summary>
    private int CurrentAmountOfResourceToBuy {
        get {
            return TownManager.Instance.MyTownResources.GetAmount(ResourceTypeToBuyResources);
        }
    }

    private IShop Shop {
        get {
            return Locator.UIForMyTown.Shop;
        }
    }

    /// <summary>
    /// Pressing the resource button pays the given cost by running onSuccess.
    /// </summary>
    public void ShowReleaseBusyBuilderConfirmation(ResourceAmount cost, Action onSuccess) {
        PopUpData data = FindPopUpData(Availability.NotEnoughBuilders);
        data.resourceButton.cost = cost;
        data.resourceButton.pressCallback = onSuccess;
        Locator.PopUp.Show(data);
    }

    public void ShowNoAvailableGnomeToReleaseAlert() {
        Locator.UIForMyTown.OnAlertMessageRequired(AlertMessageType.NotAvailableGnomesToRelease, string.Empty);
    }

    public void ShowCancelObstacleTimegateConfirmation(Action onSuccess, PlaceablePlacedElement placedElement) {
        Locator.Messages.CancelObstacleTimeGate.acceptButton.pressCallback = onSuccess;
        string[] formatArgs = new string[] {
            UITools.GetLocalizedCopy(placedElement.ActionTextKey)
            , Locator.ReadableNameProvider.GetObstacleNameForUI(placedElement.Subtype)
        };
        string[] titleFormatParams = new string[] {
            UITools.GetLocalizedCopy(placedElement.ActionTitleKey)
        };
        Locator.PopUp.Show(Locator.Messages.CancelObstacleTimeGate, titleFormatParams, formatArgs);
    }

    public void ShowPurchaseResourceConfirmation(ResourceAmount resourceToBuy,
                                                 ResourceAmount resourceToSpend, Action onSuccess) {
        // Passing null callbacks sends the call down the else branch below, so the fallback pop-up
        // gets no open or close callbacks.
        ShowPurchaseResourceConfirmation(resourceToBuy, resourceToSpend, onSuccess, null, null);
    }

    public void ShowPurchaseResourceConfirmation(ResourceAmount resourceToBuy, ResourceAmount resourceToSpend, Action onSuccess,
                                                 Action onOpenSuccess, Action onCloseSuccess) {
        // Compares the town's amount of the buy-resource type with the amount to spend; e.g.
        // holding 30 and needing 50 gives false, so the button chains to the second pop-up instead
        // of running onSuccess.
        bool enoughBaseResource = CurrentAmountOfResourceToBuy >= resourceToSpend.amount;
        PopUpData data = FindPopUpData(Availability.NotEnoughResources);
        data.resourceButton.cost = resourceToSpend;

        // Both callbacks must be non-null to be forwarded; if only one is given, both are dropped.
        if (onOpenSuccess != null && onCloseSuccess != null) {
            data.resourceButton.pressCallback = enoughBaseResource
                ? onSuccess
                : () => ShowPurchaseResourceToBuyResourcesConfirmation(onOpenSuccess, onCloseSuccess);
        } else {
            // The cast gives the method group a delegate type so both branches of the conditional
            // share type Action.
            data.resourceButton.pressCallback = enoughBaseResource
                                                    ? onSuccess
                                                    : (Action)ShowPurchaseResourceToBuyResourcesConfirmation;
        }
        // The title gets the resource name, the description gets its readable amount and name, and
        // the icon shows the resource being bought.
        ShowPopUpDataForMissingResourceMessage(ref data, resourceToBuy);
    }
    
    public void ShowPurchaseResourceToBuyResourcesConfirmation() {
        ShowPurchaseResourceToBuyResourcesConfirmation(null, null);
    }

    /// <summary>
    /// The accept button opens the shop's Funds category with onCloseSuccess, then runs
    /// onOpenSuccess after ShowCategory returns.
    /// </summary>
    public void ShowPurchaseResourceToBuyResourcesConfirmation(Action onOpenSuccess, Action onCloseSuccess) {
        PopUpData data = FindPopUpData(Availability.NotEnoughResourceToBuyResources);
        data.iconID = Locator.UIProvider.GetIconID(ResourceTypeToBuyResources);

        data.acceptButton.pressCallback = () => { Shop.ShowCategory(ShopCategory.Funds, onCloseSuccess); 
                                                  if (onOpenSuccess != null) {
                                                      onOpenSuccess();
                                                  }
                                                };
        Locator.PopUp.Show(data);
    }

    public void ShowBoostingBuildingConfirmation(Action onSuccess) {
        PopUpData data = FindPopUpData(Availability.CancelBoost);
        data.acceptButton.pressCallback = onSuccess;
        Locator.PopUp.Show(data);
    }

    /// <summary>
    /// params1 fills the title, params2 fills the description.
    /// </summary>
    private void ShowPopUpDataForMissingResourceMessage(ref PopUpData data, ResourceAmount resourceMissing) {
        string resourceName = Locator.ReadableNameProvider.GetResourceNameForUI(resourceMissing.resourceType);
        string resourceAmount = UITools.GetReadableNumber(resourceMissing.amount);
        string[] params1 = new string[] { resourceName };
        string[] params2 = new string[] { resourceAmount, resourceName };
        data.iconID = Locator.UIProvider.GetIconID(resourceMissing.resourceType);
        Locator.PopUp.Show(data, params1, params2);
    }

    private void ShowPopUpDataForMissingResourceMessage(ref PopUpData data,
                                                        ResourceAmount resourceToSpent, ResourceAmount resourceMissing) {
        string resourceName = Locator.ReadableNameProvider.GetResourceNameForUI(resourceMissing.resourceType);
        string resourceAmount = UITools.GetReadableNumber(resourceMissing.amount);
        string[] params1 = new string[] { resourceName };
        string[] params2 = new string[] { resourceAmount, resourceName };
        data.iconID = Locator.UIProvider.GetIconID(resourceMissing.resourceType);
        data.resourceButton.cost = resourceToSpent;
        data.iconID = 0;

        Locator.PopUp.Show(data, params1, params2);
    }

    /// <summary>
    /// Uses a fixed message rather than an Availability lookup and does no holdings check, so
    /// pressing the button always runs onSuccess.
    /// </summary>
    public void ConfirmResourcePurchase(ResourceAmount resourceToBuy, ResourceAmount resourceToSpend, Action onSuccess) {
        PopUpData data = Locator.Messages.ResourcePurchaseConfirmationToShop;
        data.resourceButton.cost = resourceToSpend;
        data.resourceButton.pressCallback = onSuccess;
        ShowPopUpDataForMissingResourceMessage(ref data, resourceToSpend, resourceToBuy);
    }

    /// <summary>
    /// The alert gets the readable resource name as its text argument.
    /// </summary>
    public void ShowNoEnoughRoomToCollect(int resourceType) {
        string resourceName = Locator.ReadableNameProvider.GetResourceNameForUI(resourceType);
        Locator.UIForMyTown.OnAlertMessageRequired(AlertMessageType.ResourceBuildingHasNoRoomForCollect, resourceName);
    }

    public void ShowUnitUpgradingPopup() {
        PopUpData data = FindPopUpData(Availability.UnitInUpgrade);
        Locator.PopUp.Show(data);
    }

    public void ShowInvalidTrapLocalization() {
        PopUpData data = FindPopUpData(Availability.InvalidTrapLocation);
        Locator.PopUp.Show(data);
    }

    /// <summary>
    /// Single lookup point for the pop-up templates indexed by Availability.
    /// </summary>
    private PopUpData FindPopUpData(Availability type) {
        return Locator.Messages.EditionOperationValidator.Find(type);
    }
}
