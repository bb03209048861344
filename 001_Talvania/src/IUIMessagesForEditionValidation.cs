using System;

/// <summary>
/// The pop-ups and alerts that the town's edition checks show the player: missing resources or
/// builders, purchases to confirm, and the cases that stop an operation.
/// </summary>
public interface IUIMessagesForEditionValidation
{
    void ShowReleaseBusyBuilderConfirmation(ResourceAmount cost, Action onSuccess);

    void ShowCancelObstacleTimegateConfirmation(Action onSuccess, PlaceablePlacedElement placedElement);

    void ShowPurchaseResourceConfirmation(ResourceAmount resourceToBuy, ResourceAmount resourceToSpend, Action onSuccess);

    void ShowPurchaseResourceConfirmation(ResourceAmount resourceToBuy, ResourceAmount resourceToSpend, Action onSuccess, Action onOpenSuccess, Action onCloseSuccess);

    void ShowPurchaseResourceToBuyResourcesConfirmation();

    void ShowPurchaseResourceToBuyResourcesConfirmation(Action onOpenSuccess, Action onCloseSuccess);

    void ShowBoostingBuildingConfirmation(Action onSuccess);

    void ConfirmResourcePurchase(ResourceAmount resourceToBuy, ResourceAmount resourceToSpend, Action onSuccess);

    void ShowNoEnoughRoomToCollect(int resourceType);

    void ShowUnitUpgradingPopup();

    void ShowInvalidTrapLocalization();
}
