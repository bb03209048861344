/*
 * Lays out the summoning portal's queue. The head troop goes into one reusable production item
 * with a progress bar and time label, and the rest become scroll list rows. Refresh rebuilds the
 * list from the portal's QueueData. Update shows or hides the timing widgets and finish-now button
 * every frame, and refreshes the skip cost while skipping is allowed. Finish-now either spends the
 * skip resource or, when resources are short, prompts a purchase through the shop callbacks given
 * to SetShopDelegate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SummonQueueTrainingSection : UIWidget
{
	[SerializeField] DragonUIFexibleContainer bgTrainList;
	[SerializeField] UIScrollList list;
	[SerializeField] SummonItemQueueTrainingTroop queueItemPrefab;	
	[SerializeField] GameObject currentProtuctionTroopContainer;	
	[SerializeField] SimpleSprite ProductionBg;
	[SerializeField] UIProgressBar timeBar;
	[SerializeField] UILabel timeLabel;
	[SerializeField] GameObject features;
	[SerializeField] SpriteText timeLeftLabel;	
	[SerializeField] DragonUIButtonFinishNow finishNowButton;
	
	/// <summary>
	/// Passed on to the purchase prompt; both callbacks are set through SetShopDelegate.
	/// </summary>
	Action openShop;
	Action closeShop;
	/// <summary>
	/// Created once in InitializeComponents and reused for whichever troop heads the queue.
	/// </summary>
	SummonItemQueueTrainingTroop itemInProduction;	
	/// <summary>
	/// Replaced by QueueData in SetList; its count decides which widgets Update shows.
	/// </summary>
	List<TroopSummoningData> troopsInQueue = new List<TroopSummoningData>();

	#region Properties

	PlaceableSummoningPortal SummoningPortal
    {
        get
		{
			return (MyKingdomManagerBase.Instance.SelectedBuilding as PlaceableSummoningPortal); 
		}
	}

	TimeGate TimeGate
	{
		get 
		{
			return SummoningPortal.TotalTime;
		}
	}
	
	/// <summary>
	/// Resource type used both for the skip cost display and for spending.
	/// </summary>
	int SkipResourceType
	{
		get 
		{
			return GlobalParams.Instance.GameInfo.GetSkipTimeGatesResourceType();
		}
	}
	
	/// <summary>
	/// Showing or hiding activates or deactivates the whole object.
	/// </summary>
	public override bool IsVisible
    {
        get
        {
            return gameObject.activeSelf;
        }
        set
        {
            gameObject.SetActive(value);
        }
    }
	
	#endregion
		
	protected override void Awake()
	{
		base.Awake();
		finishNowButton.Pressed += OnSkipButtonPressed;
	}
	
	void Start()
	{
		// Sizes are refreshed first so that InitializeList reads the current body width and
		// height.
		bgTrainList.RefreshSpriteSizes();
		InitializeList();
	}
	
	void InitializeList()
	{
		// The list gets the body width minus the production slot, and the container is placed just
		// right of it. Example: list x 0, body 500 and slot 100 give a 400-wide list and a
		// container x of 0 + 200 + 50 = 250.
		list.viewableArea = new Vector2(bgTrainList.body.width - ProductionBg.width, bgTrainList.body.height);
		list.UpdateCamera();
		list.positionItemsImmediately = true;
		
		currentProtuctionTroopContainer.transform.localPosition = new Vector3(list.transform.localPosition.x + list.viewableArea.x/2 + ProductionBg.width/2, currentProtuctionTroopContainer.transform.localPosition.y, currentProtuctionTroopContainer.transform.localPosition.z);
	}
	
	protected override void InitializeComponents ()
	{
		// Bar and label stay hidden until SetProdutcion hands them to the production item.
		timeBar.gameObject.SetActive(false);
		timeLabel.gameObject.SetActive(false);
		InstanciateItemInProduction();
	}
	
	void InstanciateItemInProduction()
	{
		itemInProduction = UnityEngine.Object.Instantiate(queueItemPrefab) as SummonItemQueueTrainingTroop;
		itemInProduction.transform.parent = currentProtuctionTroopContainer.transform;
		itemInProduction.transform.localPosition = Vector3.zero;
		itemInProduction.gameObject.SetActive(false);
	}
	
	void Update()
	{
		// An empty queue hides the timers, finish-now button and features; the skip text and cost
		// refresh only while CanSkipProduction holds.
		if (SummoningPortal != null)
		{
			if (troopsInQueue.Count <= 0)
			{
				timeBar.gameObject.SetActive(false);
				timeLabel.gameObject.SetActive(false);
				finishNowButton.gameObject.SetActive(false);
				features.gameObject.SetActive(false);
			}
			else
			{
				finishNowButton.gameObject.SetActive(true);
				features.gameObject.SetActive(true);
			}

            if (SummoningPortal.CanSkipProduction)
            {
                finishNowButton.IsEnabled = true;
                UpdateSkipQueueTroop();
            }            
            else
            {
                finishNowButton.IsEnabled = false;
            }
		}
	}
	
	void UpdateSkipQueueTroop()
	{
		timeLeftLabel.Text = UITools.SecondsToLocalizedStringForTimeProgress((int) TimeGate.RemainingTimeInSeconds, true);
		int skipCost = TimeGate.CurrentSkipCost.amount;
	    var cost = new ResourceAmount( SkipResourceType, skipCost );
		finishNowButton.UpdateResourceIndicator(cost);
	}

	public void Refresh()
	{
		// The list is scrolled to the start and cleared before SetList repopulates it; the skip
		// text is refreshed even when skipping is disabled.
		list.positionItemsImmediately = false;
		list.ScrollListTo(0.0f);
		list.ClearList(true);
		SetList();
        UpdateSkipQueueTroop();
	}
	
	void SetList()
	{ 
		// Every entry is cast to DragonTroopSummoningData, so QueueData must hold only that type;
		// index 0 is left out because the production item shows it.
		troopsInQueue = SummoningPortal.QueueData;
			
		foreach (DragonTroopSummoningData troop in troopsInQueue)
		{
			if (troopsInQueue.IndexOf(troop) > 0)
			{
				AddTroopItemToList(troop);
			}
		}
		
		SetProdutcion();
	}
	
	void AddTroopItemToList(DragonTroopSummoningData troop)
	{
		var item = UnityEngine.Object.Instantiate(queueItemPrefab) as SummonItemQueueTrainingTroop;
		item.SetUp(troop);
		// Queued rows never poll; only the production item gets an active time gate.
		item.StartTimeGate(false, null , null);
		list.AddItem(item.GetComponent<UIListItemContainer>());
	}

	void SetProdutcion()
	{
		if (troopsInQueue.Count > 0)
		{
			// The bar and label are reset so the previous troop's progress doesn't show before the
			// item's first poll.
			itemInProduction.SetUp((DragonTroopSummoningData) troopsInQueue[0]);
			timeBar.Clear();
			timeLabel.Text = "0s";

			itemInProduction.gameObject.SetActive(true);
			itemInProduction.StartTimeGate(true, timeBar, timeLabel);
			
			if (list.Count > 0 && ((SummonItemQueueTrainingTroop) list.GetItem(0)).TroopData.Subtype == troopsInQueue[0].Subtype)
			{
				list.RemoveItem(0, true);
			}
		}
		else
		{
			itemInProduction.StartTimeGate(false, null, null);
			itemInProduction.gameObject.SetActive(false);
		}
	}
		
	public void SetShopDelegate(Action onOpenShop, Action onCloseShop)
	{
		openShop = onOpenShop;
		closeShop = onCloseShop;
	}
	
	/// <summary>
	/// Only INSUFFICIENT_RESOURCES leads to the purchase prompt; any other outcome spends the cost
	/// and skips production.
	/// </summary>
	void OnSkipButtonPressed(IPressable button)
	{
		SkipTroopTrainingTimeGate conditions = CreateSkipTrainingConditions();
		List<Availability> FailedAvailabilityCases = conditions.FailedAvailabilityCases;
		
		if (FailedAvailabilityCases.Contains(Availability.INSUFFICIENT_RESOURCES))
		{
			Locator.UIForMyTown.MessagesForValidation.ShowPurchaseResourceToBuyResourcesConfirmation(openShop, closeShop);
		} 
		else 
		{
			MyTownManager.Instance.ResourceContainers.Spend(SkipResourceType, conditions.costResourceAmount);
			SummoningPortal.SkipTroopsProduction();
		}
	}
	
	/// <summary>
	/// The conditions carry the current skip cost and the player's amount of the skip resource
	/// before FailedAvailabilityCases is read.
	/// </summary>
	private SkipTroopTrainingTimeGate CreateSkipTrainingConditions()
	{
		SkipTroopTrainingTimeGate conditions = new SkipTroopTrainingTimeGate();
		ResourceAmount resourceAmount = TimeGate.CurrentSkipCost;
		conditions.costResourceAmount = resourceAmount.amount;
		conditions.playerResourceAmount = MyTownManager.Instance.MyTownResources.GetAmount(SkipResourceType);
		
		return conditions;
	}

}
