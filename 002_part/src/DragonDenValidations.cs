/*
 * Validates dragon den actions: sacrificing, removing or selecting a dragon, levelling up,
 * evolving, and skipping the healing timer. Each public method fills a conditions object from its
 * arguments and from the kingdom's dragon registry. That object supplies the overall Availability
 * and the list of failed cases. Certain failed cases then show a localized alert, a popup or a
 * purchase prompt, and the Availability is returned whether or not anything was shown. Callers
 * decide what to do from the returned value, and the messages here are the only side effect.
 */
using System;
using System.Collections.Generic;

public class DragonDenValidations {
	/// <summary>
	/// Keys passed to UITools.GetLocalizedCopy to fetch the alert text for each failed case.
	/// </summary>
	const string SACRIFICE_ACTIVE_DRAGON_KEY = "DRAGON_DEN_SACRIFICE_ACTIVE_DRAGON";
	const string SACRIFICE_MIN_DRAGON_KEY = "DRAGON_DEN_SACRIFICE_MIN_DRAGON";
	const string SACRIFICE_MAX_ESSENCE = "DRAGON_DEN_SACRIFICE_MAX_ESSENCE";
	const string MIN_DRAGONS_KEY = "DRAGON_DEN_ACTIVE_MIN_DRAGONS";
	const string MAX_DRAGONS_KEY = "DRAGON_DEN_ACTIVE_MAX_DRAGONS";
	const string HEALING_DRAGON_KEY = "ALERT_SACRIFICE_DRAGON_HEALING";

	/// <summary>
	/// Both properties read the kingdom singleton on every access, so the counts below always
	/// reflect the current registry.
	/// </summary>
	DragonLoadingDataList MyDragonsData{
		get{return MyKingdomManagerBase.Instance.DragonInstanceDescriptions;}
	}
	DragonDataCollectionContainer DataForTransactions{get{return MyKingdomManagerBase.Instance.DragonDatasForTransactions;}}

	// MODEL

	public Availability ValidateDragonSacrifice(IDragonLoadingData dragonData, int essenceGranted, int playerEsscenceAmount){
		// The conditions use the number of dragons selected for raid, the total number of dragons,
		// whether this dragon is selected, and the essence the sacrifice would grant against the
		// player's current amount.
		SacrificeDragonConditions conditions = CreateSacrificeDragonConditions(dragonData, essenceGranted, playerEsscenceAmount);
		List<Availability> failedCases = conditions.FailedAvailabilityCases;
		// At most one alert is shown. An active dragon is checked before the minimum dragon count,
		// and that before the essence limit.
		if(failedCases.Contains(Availability.DragonDenIsActive)){
			Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(SACRIFICE_ACTIVE_DRAGON_KEY));
		}
		else if(failedCases.Contains(Availability.DragonDenMinDragons)){
			Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(SACRIFICE_MIN_DRAGON_KEY));
		}
		else if(failedCases.Contains(Availability.CanNotExceedEssenceAmmount)){
			Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(SACRIFICE_MAX_ESSENCE));
		}
		return conditions.Availability;
	}

	/// <summary>
	/// Only the DragonDenIsActive case shows an alert here, using the copy under MIN_DRAGONS_KEY.
	/// Other failures are returned silently.
	/// </summary>
	public Availability ValidateSelectedDragonRemove(IDragonLoadingData dragonData, bool isInHealing){
		RemoveDragonConditions conditions = CreateRemoveDragonConditions(dragonData, isInHealing);
		List<Availability> failedCases = conditions.FailedAvailabilityCases;

		if(failedCases.Contains(Availability.DragonDenIsActive)){
			Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(MIN_DRAGONS_KEY));
		}

		return conditions.Availability;
	}

	/// <summary>
	/// Depends only on how many dragons are already selected for raid, and alerts when the den's
	/// maximum is the failed case.
	/// </summary>
	public Availability ValidateSelectDragon(){
		SelectDragonConditions conditions = CreateSelectDragonConditions();
		List<Availability> failedCases = conditions.FailedAvailabilityCases;

		if(failedCases.Contains(Availability.DragonDenMaxDragons)){
			Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(MAX_DRAGONS_KEY));
		}

		return conditions.Availability;
	}

	/// <summary>
	/// A lack of resources shows the NotEnoughEssence popup, and other failures return without a
	/// message.
	/// </summary>
	public Availability ValidateLevelUpConditions(int resourceAmmount, int resourceRequired){
		LevelUpDragonConditions conditions = CreateLevelUpDragonConditions(resourceAmmount, resourceRequired);
		List<Availability> failedCases = conditions.FailedAvailabilityCases;

		if(failedCases.Contains(Availability.NotEnoughResources)){
			PopUpData data = Locator.Messages.NotEnoughEssence;
			Locator.PopUp.Show(data);
		}

		return conditions.Availability;
	}

	/// <summary>
	/// Builds the conditions inline. The maximum level comes from the transaction data for the
	/// dragon's subtype, current type and base type.
	/// </summary>
	public Availability ValidateEvolveConditions(IDragonLoadingData dragonData, List<IDragonLoadingData> fuseMaterials){
		EvolveDragonConditions conditions = new EvolveDragonConditions();
		
		conditions.currentLevel = dragonData.Level;
		conditions.currentType = dragonData.CurrentType;
		conditions.maxLevel = DataForTransactions.GetLevelCount(dragonData.Subtype, dragonData.CurrentType, dragonData.BaseType);
		conditions.fuseMaterialsCount = fuseMaterials.Count;
		conditions.selectedDragonsCount = MyDragonsData.SelectedDragonsForRaid.Count;
		conditions.totalDragons = MyDragonsData.Datas.Count;
		// Counts how many of the fuse materials are currently selected for raid.
		conditions.activeMaterialsCount = fuseMaterials.FindAll(d=>d.IsSelectedForRaid).Count;
		
		List<Availability> failedCases = conditions.FailedAvailabilityCases;

		// Both failure cases share one alert, looked up by a literal key.
		if(failedCases.Contains(Availability.DragonDenMinDragons) || failedCases.Contains(Availability.DragonDenIsActive)){
			Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy("EVOLUTION_CANNOT_BE_PERFORMED"));
		}
		
		return conditions.Availability;
	}

	/// <summary>
	/// The two callbacks are passed to the purchase prompt and are only used when resources are
	/// short.
	/// </summary>
	public Availability ValidateSkipTimegateHealing(bool isHealing, int resourceAmmount, int resourceRequired, Action onOpenSuccess, Action onCloseSuccess){
		SkipTimeGateHealingConditions conditions = new SkipTimeGateHealingConditions();
		conditions.isHealing = isHealing;
		conditions.costResourceAmount = resourceRequired;
		conditions.playerResourceAmount = resourceAmmount;

		List<Availability> failedCases = conditions.FailedAvailabilityCases;
		if(failedCases.Contains(Availability.NotEnoughResources)){
			Locator.UIForMyTown.MessagesForValidation.ShowPurchaseResourceToBuyResourcesConfirmation(onOpenSuccess, onCloseSuccess);
		}
		
		return conditions.Availability;
	}

	RemoveDragonConditions CreateRemoveDragonConditions(IDragonLoadingData dragonData, bool isInHealing){
		RemoveDragonConditions conditions = new RemoveDragonConditions();
		conditions.selectedDragonsCount = MyDragonsData.SelectedDragonsForRaid.Count;
		conditions.isActive = dragonData.IsSelectedForRaid;
		conditions.isInHealing = isInHealing;
		
		return conditions;
	}

	SacrificeDragonConditions CreateSacrificeDragonConditions(IDragonLoadingData dragonData, int essenceGranted, int playerEsscenceAmount){
		SacrificeDragonConditions conditions = new SacrificeDragonConditions();
		conditions.selectedDragonsCount = MyDragonsData.SelectedDragonsForRaid.Count;
		conditions.totalDragons = MyDragonsData.Datas.Count;
		conditions.isActive = dragonData.IsSelectedForRaid;
		conditions.essenceGranted = essenceGranted;
		conditions.playerEsscenceAmount = playerEsscenceAmount;
		
		return conditions;
	}

	LevelUpDragonConditions CreateLevelUpDragonConditions(int resourceAmmount, int resourceRequired){
		return new LevelUpDragonConditions(resourceAmmount, resourceRequired);
	}

	SelectDragonConditions CreateSelectDragonConditions(){
		SelectDragonConditions conditions = new SelectDragonConditions();
		conditions.selectedDragonsCount = MyDragonsData.SelectedDragonsForRaid.Count;
		
		return conditions;
	}
}
