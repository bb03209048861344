/*
 * Runs the breeding flow for the two dragons chosen at a breeding tunnel. SetUp stores the pair
 * and the tunnel, which sets the cost resource type. ValidateStartBreed then builds
 * BreedingConditions and either raises BreedingEnabled or reports why breeding is blocked.
 * TryToBreed picks a free nest and ends in Breed, which spends the cost, places the egg, starts
 * both dragons' cooldowns and raises EggBred. Breed reads the cost from the conditions built by
 * the last validation, so ValidateStartBreed must run before either TryToBreed overload.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DragonBreeder{
	
	/// <summary>
	/// Raised by Breed with the nest that received the egg, after resources are spent and the
	/// cooldowns are set.
	/// </summary>
	public Action<PlaceableDragonNest> EggBred;
	/// <summary>
	/// Raised only when ValidateStartBreed finds the conditions OK, including the revalidation
	/// after a resource purchase.
	/// </summary>
	public Action BreedingEnabled;
	
	DragonBreedingItemData dragon1;
	DragonBreedingItemData dragon2;
	PlaceableDragonNest selectedNest;
	BreedingConditions breedingConditions;
	PlaceableBreedingTunnel breedingTunnel;
	/// <summary>
	/// Set by ValidateStartBreed and sent to the breeding service in CreateServiceData; it is true
	/// after the purchase prompt bought the missing resource.
	/// </summary>
	bool boughtMissingResource;
	/// <summary>
	/// Extra resource committed to improve the egg odds; it is spent in Breed only when it is
	/// greater than zero.
	/// </summary>
	int amountOfResourceToBetterOdds;
	
	public bool ThereIsAnyAvailableNest{
		get{
			return GetBestAvailableNest() != null;
		}
	}
	
	/// <summary>
	/// With no nests, the loop never runs and this returns true. A nest whose time gate is active
	/// but has no egg still counts as not full here.
	/// </summary>
	public bool AllNestsAreFull{
		get{
			foreach (PlaceableDragonNest nest in MyKingdomManagerBase.Instance.DragonNests)
			{
				if(nest.HasAnEgg == false)
				{
					return false;
				}
                
            }
            return true;
		}
	}
	
	int PlayerBreedingResourceAmount{
		get{
			return TownManager.Instance.MyTownResources.GetAmount(BreedingResourceType);
		}
	}
	
	/// <summary>
	/// Depends on breedingTunnel, so it is only valid after SetUp has found a selected
	/// PlaceableBreedingTunnel.
	/// </summary>
	int BreedingResourceType{
		get{
			return (int)breedingTunnel.BreedingCostResourceType;
		}
	}
	
	/// <summary>
	/// Uses the same free-nest test as GetBestAvailableNest: no egg and an inactive time gate.
	/// </summary>
	int NumberOfAvailableNests{
		get{
			int numAvailableNests = 0;
			foreach (PlaceableDragonNest nest in MyKingdomManagerBase.Instance.DragonNests)
			{
				if(nest.HasAnEgg == false && nest.BasicInfo.TimeGate.IsActive == false)
				{
					numAvailableNests++;
				}
            }
            return numAvailableNests;
		}
	}
	
    public void SetUp(DragonBreedingItemData dragon1, DragonBreedingItemData dragon2){
        // The tunnel comes from whatever element is currently selected; the `as` cast leaves it
        // null if that element is not a breeding tunnel.
        breedingTunnel = MyKingdomManagerBase.Instance.SelectedElement as PlaceableBreedingTunnel;
        this.dragon1 = dragon1;
        this.dragon2 = dragon2;
    }
    
    /// <summary>
    /// Builds the egg locally from the given type and calls Breed straight away, without the
    /// breeding service.
    /// </summary>
    public void TryToBreed(DragonType eggType){
		
        selectedNest = GetBestAvailableNest();
		
        EggContainer eggContainer = new EggContainer();
        eggContainer.type = eggType;
        Breed(eggContainer);
    }
    
    /// <summary>
    /// Goes through the breeding service, which is given Breed as its callback. Nothing happens
    /// when no nest is free.
    /// </summary>
    public void TryToBreed(int amountOfResourceToBetterOdds){
		
        selectedNest = GetBestAvailableNest();
        if(selectedNest != null){
            this.amountOfResourceToBetterOdds = amountOfResourceToBetterOdds;
            EggBreedingServiceHandler serviceHandler = new EggBreedingServiceHandler(Breed, null);
            // Pending transactions are reported before the service call is made.
            Locator.Transactions.ForceTransactionReport();
            serviceHandler.CallService(selectedNest, CreateServiceData());
        }
    }
    
    EggBreedingServiceData CreateServiceData(){
		
        EggBreedingServiceData eggBreedingData = new EggBreedingServiceData();
        
        eggBreedingData.nestID = selectedNest.BasicInfo.ElementID;
        
        eggBreedingData.SetDragonsData(dragon1.dragonId, dragon2.dragonId);
		
        // The bonus is derived from the committed amount and sent together with the amount and the
        // purchase flag.
        int bonus = BreedingHelpers.GetEssenceBonus(amountOfResourceToBetterOdds);
        
        eggBreedingData.SetResourcesData(amountOfResourceToBetterOdds, boughtMissingResource, bonus);
		
        return eggBreedingData;
    }
    
    void Breed(EggContainer egg){
		
		// Spends the cost stored in the BreedingConditions from the last ValidateStartBreed, not a
		// freshly computed cost.
		MyTownManager.Instance.ResourceContainers.Spend(BreedingResourceType, breedingConditions.costResourceAmount);

        SpendResourcesUsedForIncreaseOddsOfGettingBetterEggs(egg);
        
        selectedNest.PlaceEgg(egg);
        
        SetDragonCooldown(dragon1.dragonId);
        SetDragonCooldown(dragon2.dragonId);
        
        if(EggBred != null){
            EggBred(selectedNest);
        }
	}
	
    /// <summary>
    /// The tracked quality is the name of the egg type that was bred.
    /// </summary>
    void SpendResourcesUsedForIncreaseOddsOfGettingBetterEggs(EggContainer egg){
        if(amountOfResourceToBetterOdds > 0){	
            ResourceType type = DragonSharedConstants.GetResourceTypeForIncreaseOddsOfGettingBetterEggs();
            MyTownManager.Instance.ResourceContainers.Spend((int)type, amountOfResourceToBetterOdds);

            TrackBreedEssences(type.ToString(), egg.type.ToString(), amountOfResourceToBetterOdds);
        }
    }
    
    void TrackBreedEssences(string betterOddsResourceType, string quality, float amountOfResourceToBetterOdds){
        TrackerForResources resourcesTracker = new TrackerForResources(Locator.TrackingAPI);
        TrackerForDragon dragonTracker = new TrackerForDragon(Locator.TrackingAPI);
        resourcesTracker.BreedEssences(betterOddsResourceType, quality, amountOfResourceToBetterOdds);
        dragonTracker.BreedEssences(quality, amountOfResourceToBetterOdds);
    }
    
    /// <summary>
    /// Picks the free nest with the largest BoostRemainingTime * BoostingSpeedMultiplier and breaks
    /// ties by the higher building level. For example, nest A with 10 * 2 = 20 at level 3 and nest
    /// B with 20 * 1 = 20 at level 5 gives B. Because the starting maximum is -1, a free nest with
    /// a product of 0 is still chosen. The result is null when no nest is free.
    /// </summary>
    PlaceableDragonNest GetBestAvailableNest(){
        PlaceableDragonNest bestNest = null;
        float maxRemainingTime = -1;
        float maxlevel = -1;
		
        foreach (PlaceableDragonNest nest in MyKingdomManagerBase.Instance.DragonNests){
            if(nest.HasAnEgg == false && nest.BasicInfo.TimeGate.IsActive == false){
                float fixedRemainingTime = nest.BoostRemainingTime * nest.BoostingSpeedMultiplier;
				
                if( fixedRemainingTime > maxRemainingTime ||
                    (fixedRemainingTime == maxRemainingTime && nest.BasicBuildingInfo.Level > maxlevel)
                   ){
                    maxRemainingTime = fixedRemainingTime;
                    bestNest = nest;
                    maxlevel = nest.BasicBuildingInfo.Level;
                }
            }
        }
        return bestNest;
    }
    
    
    /// <summary>
    /// The flag is stored before the conditions are built, so a later CreateServiceData reports it.
    /// </summary>
    public Availability ValidateStartBreed(bool boughtMissingResource){
		
        this.boughtMissingResource = boughtMissingResource;
		
        breedingConditions = CreateBreedingConditionsObject();
		
        if(breedingConditions.Availability == Availability.OK){
            if(BreedingEnabled != null){
                BreedingEnabled();
            }
            return Availability.OK;
        }
		
        List<Availability> failedCases = breedingConditions.FailedAvailabilityCases;
		
        // A cooldown takes precedence over a lack of resources, so no purchase prompt appears
        // while either dragon is cooling down.
        if(failedCases.Contains(Availability.DragonInCooldown)){
            return Availability.DragonInCooldown;
        }
		
        if(failedCases.Contains(Availability.NotEnoughResources)){	
            ShowPurchaseResourceConfirmation();
            return Availability.NotEnoughResources;
			
        }
		
        // Any other failure is only logged and returned to the caller.
        Debug.LogWarning("Breeding cancelled - " + breedingConditions.Availability);
        return breedingConditions.Availability;
		
    }
    
    /// <summary>
    /// Public and free of side effects apart from DragonIsInCooldown, which may end expired
    /// cooldown gates.
    /// </summary>
    public BreedingConditions CreateBreedingConditionsObject(){
        BreedingConditions breedingConditions = new BreedingConditions();
        
        breedingConditions.dragon1Id = dragon1.dragonId;
        breedingConditions.dragon2Id = dragon2.dragonId;
        breedingConditions.numberOfAvailableNests = NumberOfAvailableNests;
        breedingConditions.dragon1IsInCooldown = DragonIsInCooldown(dragon1.dragonId);
        breedingConditions.dragon2IsInCooldown = DragonIsInCooldown(dragon2.dragonId);
        breedingConditions.playerResourceAmount = PlayerBreedingResourceAmount;
        breedingConditions.costResourceAmount = BreedingHelpers.CalcBreedingCost(dragon1.type, dragon1.level, dragon2.type, dragon2.level);
		
        return breedingConditions;
    }
    
    /// <summary>
    /// Starts the breeding cooldown gate for the dragon according to its current type.
    /// </summary>
    void SetDragonCooldown(string dragonId){
        DragonLoadingData dragon = MyKingdomManagerBase.Instance.DragonInstanceDescriptions.GetLoadingData(dragonId);
        dragon.AddBreedingCooldownTimegate(dragon.CurrentType);
    }
	
	void ShowPurchaseResourceConfirmation(){
        
        // Only the missing part of the cost is offered for purchase, priced in another resource.
        ResourceAmount resourceToBuy = ResourceAmount.GetMissingResourceAmount( new ResourceAmount(BreedingResourceType, breedingConditions.costResourceAmount) );
        
        ResourceAmount resourceToSpend = resourceToBuy.Price;
		
        // After buying, validation runs again with boughtMissingResource true, so BreedingEnabled
        // can fire without further input.
        Action MakePurchase = delegate {
            MyTownManager.Instance.BuyResourceSpendingOtherResource( resourceToBuy.resourceType, resourceToBuy.amount, resourceToSpend.resourceType, resourceToSpend.amount);
            ValidateStartBreed(true);
        };
		    
        // The room check runs first, and the purchase goes ahead only through the MakePurchase
        // callback.
        Action ValidatePurchase = delegate {
            PreEditionOperationValidator.ValidateRoomToPurchaseResource(resourceToBuy, resourceToSpend, MakePurchase);
        };
		
        Locator.UIForMyTown.MessagesForValidation.ShowPurchaseResourceConfirmation(resourceToBuy, resourceToSpend, ValidatePurchase);
    }

	/// <summary>
	/// On success, only the dragons found to be in cooldown have their gates ended. A lack of
	/// resources opens the prompt to buy more, and any other failure is logged.
	/// </summary>
	public Availability ValidateSkipBreedingCooldown(int cost){
		
        SkipBreedingCooldownConditions sbcConditions = CreateSkipBreedingCooldownConditionsObject(cost);
		
        if(sbcConditions.Availability == Availability.OK){
            SkipDragonCooldown(sbcConditions.dragon1IsInCooldown, sbcConditions.dragon2IsInCooldown);
            return Availability.OK;
        }
		
        List<Availability> failedCases = sbcConditions.FailedAvailabilityCases;
		
        if(failedCases.Contains(Availability.NotEnoughResources)){
            Locator.UIForMyTown.MessagesForValidation.ShowPurchaseResourceToBuyResourcesConfirmation();
        }
        else{
            Debug.LogWarning("SkipBreedingCooldown cancelled - " + sbcConditions.Availability);
        }
        return sbcConditions.Availability;
    }

    SkipBreedingCooldownConditions CreateSkipBreedingCooldownConditionsObject(int cost){
        SkipBreedingCooldownConditions sbcConditions = new SkipBreedingCooldownConditions();
    
        sbcConditions.dragon1IsInCooldown = DragonIsInCooldown(dragon1.dragonId);
        sbcConditions.dragon2IsInCooldown = DragonIsInCooldown(dragon2.dragonId);
        // The player's balance is read for the resource type used to skip time gates, not for the
        // breeding cost resource.
        sbcConditions.playerResourceAmount = TownManager.Instance.MyTownResources.GetAmount(GlobalParams.Instance.GameInfo.GetSkipTimeGatesResourceType());
        sbcConditions.costResourceAmount = cost;
    
        return sbcConditions;
    }

    void SkipDragonCooldown(bool dragon1IsInCoolDown, bool dragon2IsInCoolDown){
        if(dragon1IsInCoolDown){
            EndDragonCooldown(dragon1.dragonId);
        }
        if(dragon2IsInCoolDown){
            EndDragonCooldown(dragon2.dragonId);
        }
    }
    
    void EndDragonCooldown(string dragonId){
        DragonLoadingData dragon = MyKingdomManagerBase.Instance.DragonInstanceDescriptions.GetLoadingData(dragonId);
        dragon.EndBreedingCooldownTimegate();
    }
    
    /// <summary>
    /// An existing cooldown gate with no time left is ended first, so the returned state reflects
    /// the expiry. This means the query can change the dragon's data.
    /// </summary>
    public bool DragonIsInCooldown(string dragonId){
        DragonLoadingData dragon = MyKingdomManagerBase.Instance.DragonInstanceDescriptions.GetLoadingData(dragonId);
        
        TimeGate timegate = dragon.GetTimeGate(TimeGateType.BreedingCooldown);
        if((timegate != null) && (timegate.RemainingTimeInSeconds <= 0)){
            timegate.End();
        }
		
        return dragon.IsTimeGateActive(TimeGateType.BreedingCooldown);
    }
	
}
