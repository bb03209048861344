/*
 * Runs troop research in the boot camp: it starts an upgrade, pays for it, times it and applies
 * the new level when it ends. TryStartTroopUpgrade checks the conditions. If resources are short,
 * it offers to buy the missing amount, and on confirmation it calls itself again.
 * StartTroopUpgrade starts the time gate, records the troop, spends resources, queues a
 * transaction, logs tracking and schedules a notification. When the gate finishes or is skipped,
 * FinishUpgradeTroops logs completion, hides the progress bar, raises the troop level and removes
 * the notification.
 */
using System;
using System.Collections.Generic;

public class PlaceableBootCamp : PlaceableBuildingBase, IPortrayable
{
	private const string TROOP_UPGRADE_NOTIFICATION_KEY = "PUSH_NOTIFICATION_LOCAL_UPGRADE_COMPLETE";
    [UnityEngine.SerializeField]	
    private float TimeProgressBarPositionY;

	[UnityEngine.SerializeField]
	BuildingSubtype subtype;

	public override int Subtype { get { return (int)subtype; } }

	/// <summary>
	/// Set by outside code and invoked with the researched troop subtype as an int when a troop
	/// upgrade time gate is skipped.
	/// </summary>
	public Action<int> TroopTimeGateSkipped { private get; set; }

	/// <summary>
	/// Returns the researched troop subtype as an int while a troop upgrade is running, or 0
	/// otherwise.
	/// </summary>
	public int PortraitID
	{
		get
		{
			var timeGate = BasicInfo.TimeGate;
			if (timeGate.IsActive && timeGate.Type == TimeGateType.TROOP_UPGRADE) {
				return (int) ResearchingTroopSubtype;
			}
			return 0;
		}
	}

    public int RemainingTime
    {
        get
        {
            return (int)BasicInfo.TimeGate.RemainingTimeInSeconds;
        }
    }

	public int CostSkipTimeGate {
		get { return this.BasicInfo.TimeGate.CurrentSkipCost.amount; }
	}

	public bool IsResearching {
		get { 
			var timeGate = BasicInfo.TimeGate;
            return timeGate.IsActive && timeGate.Type == TimeGateType.TROOP_UPGRADE;
		}
	}

	public TroopSubtype ResearchingTroopSubtype {
		get { 
			// Holds the troop stored by StartTroopUpgrade; it is read again when the upgrade
			// finishes.
			return ((ArmyUpgraderBuildingData)BasicInfo.LoadingData).currentlyUpgradingTroop;
		}
	}

	private string TroopUpgradeNotificationMessage {
		get {
			var troopName = Locator.ReadableNameProvider.GetTroopNameForUI((int)ResearchingTroopSubtype);
			// The level shown is the current level plus one, so the message must be built before
			// the troop level is raised, as StartTroopUpgrade does.
			var troopLevel = (GetTroopCurrentLevel(ResearchingTroopSubtype) + 1).ToString();
			var formattedMessage = UITools.GetLocalizedCopy(TROOP_UPGRADE_NOTIFICATION_KEY);

			return UITools.GetFormattedText(formattedMessage, new string[]{ troopName, troopLevel });
		}
	}

	private int TroopUpgradeNotificationId {
		get { 
			// The id depends only on the notification type and this building's element id, so the
			// same id both schedules and later deletes the notification.
			return LocalNotifications.Instance.GetElementNotificationId(LocalNotificationType.TROOP_UPGRADE, BasicInfo.ElementID);
		}
	}

	TrackerForResources tracker;

	protected override void Awake() {
		base.Awake();
		tracker = new TrackerForResources (Locator.TrackingAPI);
	}

	public void TryStartTroopUpgrade(TroopSubtype troop)
	{
		TryStartTroopUpgrade(troop, wasResourcePurchased: false);
	}

	public void TryStartTroopUpgrade(TroopSubtype troop, bool wasResourcePurchased)
	{
		var generalData = MyKingdomManagerBase.Instance.TroopAssets.GetGeneralData (troop);
		var data = new UITroopData(generalData);

		var conditions = CreateUpgradeTroopsConditions(data, generalData);
		// A resource shortfall hides the troops panel and opens a purchase of the missing amount.
		// Confirming that purchase re-enters this method with wasResourcePurchased set to true.
		if (conditions.FailedAvailabilityCases.Contains(Availability.NOT_ENOUGH_RESOURCES))
		{
			UITroopsMessage.Instance.Hide();
			var transactionData = MyKingdomManagerBase.Instance.TroopDatasForTransactions.GetData((int) troop);
			PurchaseRemainingResource(transactionData, GetUpgradeCostByTroopSubType(troop, data.Level + 1));
		}

		// The upgrade starts only when the overall availability is NONE; the purchase branch above
		// does not start anything by itself.
		if (conditions.Availability == Availability.NONE)
		{
			StartTroopUpgrade(troop, wasResourcePurchased);
		}
	}

	UpgradeTroopsConditions CreateUpgradeTroopsConditions(UITroopData data, TroopGeneralData generalData)
	{
		var conditions = new UpgradeTroopsConditions();
		// The required boot camp level and the cost both refer to the next troop level: for a
		// level 2 troop the conditions use level 3.
		conditions.bootcampLevelRequired = TroopSubtypeUtils.NextBootCampLevel(generalData.Subtype, data.Level);
		conditions.currentBootcampLevel = BasicBuildingInfo.Level;
		conditions.isUpgrading = IsResearching;
		conditions.nextLevelExists = generalData.NextLevelExists;
		conditions.costResourceAmount = GetUpgradeCostByTroopSubType(generalData.Subtype, data.Level + 1);
		conditions.playerResourceAmount = TownManager.Instance.MyTownResources.GetAmount(
			MyTownManager.Instance.TroopDatasForTransactions.GetData((int)generalData.Subtype).UpgradeResourceType);
		return conditions;
	}

	void PurchaseRemainingResource(ITroopDataForTransactions transactionData, int nextLevelCost)
	{
		int resourceType = transactionData.UpgradeResourceType;
		ResourceAmount fullCost = new ResourceAmount(resourceType, nextLevelCost);
		// Only the amount the player lacks is offered, priced by that missing amount's own Price.
		var missingResourceAmount = ResourceAmount.GetMissingResourceAmount(fullCost);

		System.Action onConfirm = () => { TryStartTroopUpgrade((TroopSubtype)transactionData.Subtype, wasResourcePurchased: true); };

		PreEditionOperationValidator.ValidatePurchase(
			missingResourceAmount,
			missingResourceAmount.Price,
			onConfirm, null, null);
	}

	void StartTroopUpgrade(TroopSubtype troopSubtype, bool wasResourcePurchased)
	{
		ITroopDataForTransactions troopTransactionsData = MyTownManager.Instance.TroopDatasForTransactions.GetData((int)troopSubtype);
		int nextLevel = GetTroopCurrentLevel(troopSubtype) + 1;
		TroopsLevelData troopLevelData = troopTransactionsData.GetDataForLevel(nextLevel);

		StartUpgradeTimeGate(troopLevelData.UpgradeTimeInSeconds);
		((ArmyUpgraderBuildingData)BasicInfo.LoadingData).currentlyUpgradingTroop = troopSubtype;
		MyTownManager.Instance.ResourceContainers.Spend
			(troopTransactionsData.UpgradeResourceType, GetUpgradeCostByTroopSubType(troopSubtype, nextLevel));
		EnqueueUpgradeTroopTransaction(troopSubtype, wasResourcePurchased);
		TraceImproveStarted(troopSubtype);

		// The notification is scheduled for the same number of seconds as the time gate duration.
		LocalNotifications.Instance.Add(TroopUpgradeNotificationId, TroopUpgradeNotificationMessage, troopLevelData.UpgradeTimeInSeconds);
	}

	protected override UpgradeConditions CreateUpgradeConditionsObject()
	{
		var conditions = base.CreateUpgradeConditionsObject();
		conditions.unitInUpgrade = IsResearching;
		return conditions;
	}

	void TraceImproveStarted(TroopSubtype troopSubtype)
	{
		int nextLevel = GetTroopCurrentLevel(troopSubtype) + 1;
		int cost = GetUpgradeCostByTroopSubType(troopSubtype, nextLevel);
		string resource = GetResourceToUpgrade((int)troopSubtype);
		string troop = GetTroopSubTypeName(troopSubtype);
		tracker.Improve(resource, troop, nextLevel, cost);
	}

	string GetTroopSubTypeName(TroopSubtype troopSubtype)
	{
		return troopSubtype.ToString();
	}

	string GetResourceToUpgrade(int troopSubtype)
	{
		ITroopDataForTransactions transactionData = MyTownManager.Instance.TroopDatasForTransactions.GetData(troopSubtype);
		return ((ResourceType)transactionData.UpgradeResourceType).ToString();
	}

	int GetUpgradeCostByTroopSubType(TroopSubtype troopSubtype, int level)
	{
		ITroopDataForTransactions troopTransactionsData = MyTownManager.Instance.TroopDatasForTransactions.GetData((int)troopSubtype);
		TroopsLevelData troopLevelData = troopTransactionsData.GetDataForLevel(level);
		return troopLevelData.UpgradeCost;
	}

	int GetTroopCurrentLevel(TroopSubtype troopSubtype)
	{
		return MyTownManager.Instance.TroopInstanceDescriptions.GetLevel((int)troopSubtype);
	}

	ResourceType GetTroopSummoningResourceType(TroopSubtype troopSubtype)
	{
		return (ResourceType)MyTownManager.Instance.TroopDatasForTransactions.GetData((int)troopSubtype).CreationResourceType;
	}

    protected override void OnTimegateSkipped(TimeGateType timeGateType)
    {
        base.OnTimegateSkipped(timeGateType);
		if (timeGateType == TimeGateType.TROOP_UPGRADE)
		{
			// The callback is raised before FinishUpgradeTroops, so it receives the troop that was
			// being researched.
			if (TroopTimeGateSkipped != null)
			{
				TroopTimeGateSkipped((int) ResearchingTroopSubtype);
			}
			FinishUpgradeTroops();	
		}
    }

    protected override void OnTimeGateFinished(TimeGateType timeGateType)
    {
        base.OnTimeGateFinished(timeGateType);
		if (timeGateType == TimeGateType.TROOP_UPGRADE)
		{
    		FinishUpgradeTroops();
		}

    }

	void FinishUpgradeTroops()
	{
		// Tracking runs before UpgradeTroop because it reports the current level plus one; after
		// the level is raised, it would report one level too high.
		TraceUpgradeTroopCompleted();
		HideTimeGate();
		UpgradeTroop();
		LocalNotifications.Instance.Delete(TroopUpgradeNotificationId);
	}

	void UpgradeTroop()
	{
		MyKingdomManagerBase.Instance.UpgradeTroopLevel(ResearchingTroopSubtype);
		((ArmyUpgraderBuildingData)BasicInfo.LoadingData).UpgradeCurrentTroop();
	}

	void TraceUpgradeTroopCompleted()
	{
		var upgraderData = BasicInfo.LoadingData as ArmyUpgraderBuildingData;
		// The resource type comes from the current skip cost, while the amount comes from the skip
		// cost stored at the last update of the loading data's time gate.
		int resourceId = BasicInfo.TimeGate.CurrentSkipCost.resourceType;
		int amount = BasicInfo.LoadingData.timeGate.LastUpdateSkipCost.amount;
		string resource = GlobalParams.Instance.GameInfo.GetResourceName(resourceId);
		var troopSubtype = upgraderData.currentlyUpgradingTroop;
		int troopLevel = GetTroopCurrentLevel(troopSubtype) + 1;
		var troop = troopSubtype.ToString();
		tracker.FinishImprove(resource, troop, troopLevel, amount);
	}

	void EnqueueUpgradeTroopTransaction(TroopSubtype troopSubtype, bool shouldBuyResources)
	{
		var transaction = new UpgradeTroopsTransaction(troopSubtype, shouldBuyResources);
		Locator.Transactions.EnqueueTransaction(transaction);
	}

    public void StartUpgradeTimeGate(int upgradeDuration)
    {
        // Starting the gate also shows the progress bar, which Update then refreshes every frame
        // until HideTimeGate turns it off.
        BasicInfo.TimeGate.Start(TimeGateType.TROOP_UPGRADE, upgradeDuration);
        ((HudPlaceableBuilding)Hud).TimeProgressBar.IsVisible = true;
    }

    void HideTimeGate()
    {
        ((HudPlaceableBuilding)Hud).TimeProgressBar.IsVisible = false;
    }

    protected override void Update()
    {
        base.Update();
        // The as-cast and null check let this run while no placeable-building HUD is attached.
        HudPlaceableBuilding hud = Hud as HudPlaceableBuilding;
        if (hud != null && hud.TimeProgressBar.IsVisible)
        {
            hud.Refresh();
        }
    }

    protected override List<ContextualBarButtonData> CreateContextualButtons()
	{
		var buttonList = base.CreateContextualButtons();

		// The boot camp button is offered only while the building itself is not being upgraded.
		if (!IsUpgradeActive)
		{
			int buttonType = UIWrapper.Instance.GetBootCampButtonType();
			ContextualBarButtonData buttonData = UIWrapper.Instance.GetContextualBarButtonData(buttonType);

			buttonList.Add(buttonData);
		}
		return buttonList;
	}

	public override void OnContextualButtonPressed(int buttonType)
	{
		base.OnContextualButtonPressed(buttonType);
		// This button opens the troops panel; other button types are left to the base handler.
		if (buttonType == UIWrapper.Instance.GetBootCampButtonType())
		{
			UITroopsMessage.Instance.IsVisible = true;
		}
	}
}
