/*
 * Static helpers that decide whether a player action can proceed: an upgrade, a building purchase,
 * obstacle removal, a timegate skip, a raid or a resource purchase. Each one either runs the
 * action or shows a popup through MessagesForValidation. Accepting a popup (freeing a builder,
 * buying the shortfall, agreeing to cancel a boost) runs a callback that re-enters the same
 * validation, so a flow repeats until its failures are cleared or the player declines. Purchases
 * change balances locally through MyTownManager and then queue a BuyResourceTransaction;
 * BuyResource also shows an alert and sends tracking events.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreEditionOperationValidator{
		
	/// <summary>
	/// Popups are reached through the locator's town UI on each access, so Locator.UIForMyTown must
	/// be set whenever a validation message is shown.
	/// </summary>
	static IUIMessagesForEditionValidation MessagesForValidation { get { return Locator.UIForMyTown.MessagesForValidation; } }
    
    /// <summary>
    /// Public entry for upgrades: it starts a fresh validation with nothing bought and no boost
    /// cancellation agreed; the popup callbacks come back into this chain.
    /// </summary>
    public static void ValidateUpgrade(PlaceableBuildingBase building)
    {
        ValidateStartUpgrade(building,false,false);   
    }
        
    /// <summary>
    /// Acts only on the first matching failure, in a fixed priority: unit upgrading, then boosting,
    /// then builders, then resources. An accepted popup's callback re-runs the caller's validation,
    /// which then reaches the next failure. A non-empty list holding none of these four values does
    /// nothing.
    /// </summary>
    static void TimeGateValidation (List<Availability> validationList, System.Action executeWhenEverythingIsOK, System.Action executeWhenResourcesMustBePurchased, System.Action validationCallback, ResourceAmount resourceToBuy, System.Action cancelBoostCallback)
    {
        // An empty failure list means every precondition passed.
        if(validationList.Count == 0)   
        {
            executeWhenEverythingIsOK();
        }
        else if(validationList.Contains(Availability.UnitInUpgrade))
        {
            ShowUnitInUpgradePopup();
        }
        else if(validationList.Contains(Availability.IsBoosting))
        {
            ShowCancelBoostPopup(cancelBoostCallback);
        }
        else if(validationList.Contains(Availability.NotEnoughBuilders))
        {
            ValidateBuildersQuantity(validationCallback);
        }
        else if(validationList.Contains(Availability.NotEnoughResources))
        {
            ShowNotEnoughResourcesMessage(resourceToBuy, executeWhenResourcesMustBePurchased);
        }
    }
    
    public static void ShowCancelBoostPopup(System.Action OnSuccess) 
    { 
        MessagesForValidation.ShowBoostingBuildingConfirmation(OnSuccess);
    }
    
    public static void ShowUnitInUpgradePopup() 
    { 
        MessagesForValidation.ShowUnitUpgradingPopup(); 
    }
    
    public static void GoToRaidValidation()
    {
        // The raid cost type and amount come from shared helpers, and the amount is scaled by the
        // player's XP.
        ResourceAmount resourceToGoToRaid = new ResourceAmount();
        resourceToGoToRaid.resourceType = SharedHelpers.GetResourceTypeForRaid();
        resourceToGoToRaid.amount = SharedHelpers.CalcCostForRaid(GlobalParams.Instance.PlayerXP);
        
        int playerAmount = MyTownManager.Instance.MyTownResources.GetAmount(resourceToGoToRaid.resourceType);
        // Example: with a balance of 300 and a cost of 250 the enemy town loads at once; with a
        // balance of 200 the player is offered the missing part instead.
        if (playerAmount >= resourceToGoToRaid.amount)
        {
            // The overlay blocks input while the enemy town loads.
            Locator.BlockingLoadingOverlay.IsVisible = true;
            MyTownManager.Instance.TryToLoadEnemyTown();
        }
        else
        {
            // Only the shortfall is offered for purchase, as computed by GetMissingResourceAmount.
            ShowPopUpMissingResourceToGoToRaid(ResourceAmount.GetMissingResourceAmount(resourceToGoToRaid));
        }
    }
    
    static void ShowPopUpMissingResourceToGoToRaid(ResourceAmount resourceToGoToRaid)
    {
        // Without the town UI or its service locator, no popup is shown and the raid does not
        // start.
        if (Locator.UIForMyTown != null && Locator.UIForMyTown.ServiceLocator != null)
        {
            UIGoToRaidWindow raidWindow = Locator.UIForMyTown.ServiceLocator.GetService<UIGoToRaidWindow>();
            // These two callbacks hide and show the raid window, and they are passed to the
            // purchase popup together with onSuccess.
            var onCloseSuccess = new System.Action(() => { raidWindow.IsVisible = false; });
            var onOpenSuccess = new System.Action(() => { raidWindow.IsVisible = true; });
            // Accepting buys the shortfall at its price and then starts the same load as the
            // affordable path in GoToRaidValidation.
            var onSuccess = new System.Action(() => {
                                        Locator.BlockingLoadingOverlay.IsVisible = true;
                                        BuyResource(resourceToGoToRaid, resourceToGoToRaid.Price);
                                        MyTownManager.Instance.TryToLoadEnemyTown();
            });
            ShowNotEnoughResourcesMessage(resourceToGoToRaid, onSuccess, onCloseSuccess, onOpenSuccess);
        }
    }
    
    public static void ShowNotEnoughResourcesMessage(ResourceAmount resourceToBuy, System.Action executeWhenResourcesMustBePurchased)
    {
        // Passing null window callbacks selects the plain confirmation popup in the overload
        // below.
        ShowNotEnoughResourcesMessage(resourceToBuy,  executeWhenResourcesMustBePurchased, null, null);
    }
    
    public static void ShowNotEnoughResourcesMessage(ResourceAmount resourceToBuy, System.Action executeWhenResourcesMustBePurchased, System.Action onOpenSuccess, System.Action onCloseSuccess)
    {        
        // The resource used to buy other resources cannot be bought with itself, so a shortage of
        // it only prompts the player to buy more of it, and executeWhenResourcesMustBePurchased is
        // not run.
        if(resourceToBuy.resourceType == GlobalParams.Instance.GameInfo.GetResourceToBuyResourcesType())
        {
            MessagesForValidation.ShowPurchaseResourceToBuyResourcesConfirmation();
        }
        else
        {
            // Price gives how much of the buying resource the shortfall costs.
            var resourceToSpend = resourceToBuy.Price;
            // Accepting the confirmation checks storage room before the purchase callback runs.
            var onSuccess = new System.Action(() => ValidateRoomToPurchaseResource(resourceToBuy, resourceToSpend, executeWhenResourcesMustBePurchased));
            
            // The variant with window callbacks is used only when both are supplied; if either is
            // null, the plain popup is shown.
            if(onOpenSuccess != null && onCloseSuccess != null)
            {
                MessagesForValidation.ShowPurchaseResourceConfirmation(resourceToBuy, resourceToSpend, onSuccess, onOpenSuccess, onCloseSuccess);
            }
            else
            {
                MessagesForValidation.ShowPurchaseResourceConfirmation(resourceToBuy, resourceToSpend, onSuccess);
            }
        }
    }
    
    public static void ValidateRoomToPurchaseResource(ResourceAmount resourceToBuy, ResourceAmount resourceToSpend, System.Action onSuccess)
    {
        // A purchase that would not fit in storage is refused with a room message and is not
        // performed.
        if(HasTownEnoughRoomToStoreResource(resourceToBuy))
        {
            onSuccess();
        }
        else
        {
            MessagesForValidation.ShowNoEnoughRoomToCollect(resourceToBuy.resourceType);
        }
    }
    
    static bool HasTownEnoughRoomToStoreResource(ResourceAmount resourceToBuy)
    {
        // Example: with 500 free space, buying 500 passes and buying 501 fails.
        return TownManager.Instance.MyTownResources.GetFreeSpace(resourceToBuy.resourceType) >= resourceToBuy.amount;
    }
    
    public static void ValidateRemoveObstacle(PlaceableObstacleBase obstacle, bool boughtMissingResource)
    {
        // resourceToBuy is computed up front but is used only in the NotEnoughResources case.
        Availability available = obstacle.RemoveAvailability();
        ResourceAmount resourceToBuy = ResourceAmount.GetMissingResourceAmount(obstacle.BasicObstacleInfo.RemoveCost);
        // Availability values without a case below do nothing.
        switch(available)
        {
        case Availability.Available:
            // boughtMissingResource tells TryRemove whether the shortfall was just bought, so the
            // re-entry after a purchase passes true.
            obstacle.TryRemove(boughtMissingResource);
            break;
        case Availability.NotEnoughBuilders:
            {
                // Once a builder is freed, removal is checked again from the start with nothing
                // bought.
                var validationCallback = new System.Action(() => ValidateRemoveObstacle(obstacle, false));
                
                ValidateBuildersQuantity(validationCallback);
            }
            break;
        case Availability.NotEnoughResources:
            {
                // The purchase happens inside the confirmation callback, which runs only after the
                // room check. Removal is then revalidated with boughtMissingResource true.
                var onSuccess = new System.Action(()=>
                                                  {
                                                      BuyResource(resourceToBuy, resourceToBuy.Price);
                                                      ValidateRemoveObstacle(obstacle, true);
                                                  });
                ShowNotEnoughResourcesMessage(resourceToBuy, onSuccess);
            }
            
            break;
        case Availability.InvalidTrapLocation:
            MessagesForValidation.ShowInvalidTrapLocalization();
            break;
        }
    }
         
    static void ValidateBuildersQuantity(System.Action validationCallback)
    {
        ElementLoadingData  elementToSkip;
        // A builder is freed by picking the active time gate with the lowest cost; elementToSkip
        // receives the element that owns that gate.
        ResourceAmount cost = LevelLoader.Instance.DataForMyTown.townLoadingData.GetLowestCostAmongActiveTimeGates(out elementToSkip);
        var onSuccess = new System.Action(() => {
                // An obstacle's time gate is cancelled, while any other element's gate is skipped
                // by paying. Either way, the original validation runs again afterwards if a
                // callback was given.
                if(elementToSkip is ObstacleLoadingData)
                    TryCancelObstacleTimegate(elementToSkip.id);
                else
                    ValidateSkipTimegate(elementToSkip.id);
                if(validationCallback != null)
                    validationCallback();
            });
        // The obstacle popup receives the obstacle itself, and the builder popup receives the skip
        // cost.
        if(elementToSkip is ObstacleLoadingData)
            ShowCancelObstacleTimegatePopup(onSuccess, elementToSkip.id);
        else
            MessagesForValidation.ShowReleaseBusyBuilderConfirmation(cost, onSuccess);
    }
    
    static void ShowCancelObstacleTimegatePopup(System.Action onSuccess, string elementId)
    {
        BasicElementInfo element = TownManager.Instance.SlowFindElementInfoById(elementId);
        // The lookup result is dereferenced directly, so the id must belong to a placed element.
        MessagesForValidation.ShowCancelObstacleTimegateConfirmation(onSuccess, element.ElementBehaviour as PlaceableObstacleBase);
    }
    
    static void ValidateStartUpgrade(PlaceableBuildingBase building,bool boughtMissingResource, bool hasAgreeCacelBoost)
    {
        // This is the building's own list of failed upgrade checks; when a boost cancellation was
        // agreed, IsBoosting is removed from it below before the priority check.
        List<Availability> validationList = building.FailedUpgradeValidations;
        ResourceAmount resourceToBuy = ResourceAmount.GetMissingResourceAmount(building.UpgradeCost);
        ResourceAmount resourceToSpend = resourceToBuy.Price;
        
        // Runs when nothing fails: an IBoostable building first has its boost cancelled, then the
        // upgrade starts, passing on whether the shortfall was bought.
        var onSuccessCallback = new System.Action(() => {
                if(building is IBoostable)
                {
                    (building as IBoostable).CancelBoost();
                }
                building.TryStartUpgrade(boughtMissingResource);
        });
        var validationCallback = new System.Action(() => ValidateUpgrade(building));
        // Applies the purchase locally, queues the matching server transaction, then revalidates
        // with boughtMissingResource true; unlike BuyResource, it shows no alert and sends no
        // tracking.
        var buyResourcesCallback = new System.Action(() => { 
            MyTownManager.Instance.BuyResourceSpendingOtherResource(
				resourceToBuy.resourceType, 
                resourceToBuy.amount,
                resourceToSpend.resourceType,
				resourceToSpend.amount
			);
                EnqueueBuyResourceTransaction(resourceToSpend.amount, resourceToBuy.resourceType, resourceToBuy.amount);
                ValidateStartUpgrade(MyTownManager.Instance.SelectedBuilding,true, hasAgreeCacelBoost);
        });
        // Accepting the boost popup re-enters with hasAgreeCacelBoost true, so the next pass skips
        // IsBoosting and moves on to builders or resources.
        var OnAcceptCancelingBoost = new System.Action(() =>
        {
            ValidateStartUpgrade(building, boughtMissingResource, true);
        });
        
        if(hasAgreeCacelBoost)
        {
            validationList.Remove(Availability.IsBoosting);
        }
        // cancelBoostCallback receives the re-entry above, not a direct cancel; the boost itself
        // is cancelled only in onSuccessCallback, once every other check has passed.
        TimeGateValidation(validationList, onSuccessCallback, buyResourcesCallback, validationCallback, resourceToBuy, OnAcceptCancelingBoost);
    }
    
    public static void ValidatePurchaseBuilding(PlaceAfterPurchaseHelper element)
    {
        List<Availability> validationList = element.FailedPurchaseValidations;
        ResourceAmount resourceToBuy = ResourceAmount.GetMissingResourceAmount(element.BuildCost);
        ResourceAmount resourceToSpend = resourceToBuy.Price;
		
        // A successful check places the purchased building through the helper.
        var onSuccessCallback = new System.Action(element.PurchaseBuilding);
        var validationCallback = new System.Action(() => ValidatePurchaseBuilding(element));
        var buyResourcesCallback = new System.Action(() => { 
            MyTownManager.Instance.BuyResourceSpendingOtherResource(
                resourceToBuy.resourceType, 
                resourceToBuy.amount,
                resourceToSpend.resourceType,
                resourceToSpend.amount
            );
            // Like the upgrade path, this also queues the server transaction after the local
            // purchase.
            EnqueueBuyResourceTransaction(resourceToSpend.amount, resourceToBuy.resourceType, resourceToBuy.amount);
            ValidatePurchaseBuilding(element);
        });
        
        // No boost callback is given, so this path supplies nothing for the IsBoosting popup to
        // run.
        TimeGateValidation(validationList, onSuccessCallback, buyResourcesCallback, validationCallback, resourceToBuy, null);
    }
    
    static void ValidateSkipTimegate(string elementId)
    {
        var element = TownManager.Instance.SlowFindElementInfoById(elementId);
        // If the element or its behaviour is missing, nothing is skipped.
        if(element != null && element.ElementBehaviour != null)
        {
            var placedBuilding = element.ElementBehaviour as PlaceablePlacedBuilding;
            ValidateSkipTimegate(placedBuilding);
        }
    }
    
    public static void ValidateSkipTimegate(PlaceablePlacedBuilding element)
    {
        ValidateSkipTimegate(element, null, null);
    }

    static void TryCancelObstacleTimegate(string elementId)
    {
        var element = TownManager.Instance.SlowFindElementInfoById(elementId);
        if(element != null && element.ElementBehaviour != null)
        {
            var placedObstacle = element.ElementBehaviour as PlaceableObstacleBase;
            placedObstacle.CancelTimeGate();
        }
    }
    
    public static void ValidateSkipTimegate(PlaceablePlacedBuilding element, System.Action onOpenSuccess, System.Action onCloseSuccess)
    {
        // Only NotEnoughResources blocks the skip: it shows the prompt to buy the buying resource
        // and returns. Any other listed failure is ignored, and TrySkipTimeGate is still called.
        foreach(Availability needed in element.FailedSkipValidations)
        {
            switch(needed)
            {
                case Availability.NotEnoughResources:   
					MessagesForValidation.ShowPurchaseResourceToBuyResourcesConfirmation(onOpenSuccess, onCloseSuccess);
                    return;
            }
        }
        element.TrySkipTimeGate();
    }
    
    public static void ValidatePurchase(ResourceAmount resourceToBuy, ResourceAmount resourceToSpend)
    { 
        // No success or shop callbacks are given: the purchase still happens on confirmation, with
        // nothing run afterwards.
        ValidatePurchase(resourceToBuy, resourceToSpend, null, null, null);
    }
    
    public static bool ValidateAmberPurchase(int amount, System.Action onOpenShop, System.Action onCloseShop)
    {
        int amberAmount = TownManager.Instance.MyTownResources.GetAmount(GlobalParams.Instance.GameInfo.GetResourceToBuyResourcesType());
        // Example: holding 20 of the buying resource against a cost of 50 shows the shop prompt
        // and returns false; holding 50 returns true with no popup.
        if(amberAmount < amount)
        {
            MessagesForValidation.ShowPurchaseResourceToBuyResourcesConfirmation(onOpenShop, onCloseShop);
            return false;
        }
        return true;
    }
    
    public static void ValidatePurchase(ResourceAmount resourceToBuy, ResourceAmount resourceToSpend, System.Action onSuccessPurchase, System.Action onOpenShop, System.Action onCloseShop)
    { 
        // Checks run in order: enough of the buying resource, then storage room, then an explicit
        // confirmation. The purchase itself happens only inside the confirmation callback.
        if(ValidateAmberPurchase(resourceToSpend.amount, onOpenShop, onCloseShop))
        {
            if(HasTownEnoughRoomToStoreResource(resourceToBuy))
            {
                System.Action onSuccess = () => { 
                    BuyResource(resourceToBuy, resourceToSpend);
                    if(onSuccessPurchase != null){
                        onSuccessPurchase();
                    }       
                };
                MessagesForValidation.ConfirmResourcePurchase(resourceToBuy, resourceToSpend, onSuccess);
            }
            else
            {
                MessagesForValidation.ShowNoEnoughRoomToCollect(resourceToBuy.resourceType);
            }
        }
    }
	
	static void BuyResource(ResourceAmount purchasedResource, ResourceAmount spentResource){
		// Local balances change first, then the server transaction is queued, then the alert and
		// the two tracking events follow.
		MyTownManager.Instance.BuyResourceSpendingOtherResource(
            purchasedResource.resourceType,
            purchasedResource.amount,
            spentResource.resourceType,
			spentResource.amount
		);
        EnqueueBuyResourceTransaction(spentResource.amount, purchasedResource.resourceType, purchasedResource.amount);
        Locator.UIForMyTown.AlertMessageManager.Show(AlertMessageType.BuyComplete); 
        TraceResourceFillAfterPurchased(purchasedResource);
        TraceResourceSpentAfterPurchased(spentResource);
    }

    static void TraceResourceSpentAfterPurchased(ResourceAmount spentResource)
    {
        var trackerForResources = new TrackerForResources(Locator.TrackingAPI);
        var spentResourceGameName = GlobalParams.Instance.GameInfo.GetResourceName(spentResource.resourceType);
        // Amounts are converted to float for the tracker.
        float amountSpentResourceToBuyAnother = spentResource.amount;
        trackerForResources.SpentResourcePerFillOnShop(spentResourceGameName, amountSpentResourceToBuyAnother);
    }

    static void TraceResourceFillAfterPurchased(ResourceAmount purchasedResource)
    {
        var trackerForResources = new TrackerForResources(Locator.TrackingAPI);
        var gameReourceName = GlobalParams.Instance.GameInfo.GetResourceName(purchasedResource.resourceType);
        float purchasedResourceAmount = purchasedResource.amount;
        trackerForResources.FillResourceByShop(gameReourceName, purchasedResourceAmount);
    }

    static void EnqueueBuyResourceTransaction(int amountToSpend, int resourceType, int amountToBuy)
    {
        var transactionFactory = Locator.TransactionFactory;
        // The spent resource's type is not passed; the transaction gets only the spent amount, the
        // bought type and the bought amount.
        BuyResourceTransaction buyResourceTransaction = transactionFactory.GetBuyResourceTransaction(amountToSpend, resourceType, amountToBuy);
        Locator.Transactions.EnqueueTransaction(buyResourceTransaction);
    }
}
