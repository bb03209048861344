using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A building that summons troops from a queue: the troop at the head of the queue is made during
/// its creation time on the building's time gate, then joins the town and the next one starts.
/// The queue holds as much room as the building's level gives; a troop is made only while the
/// town's troop containers have room for it. A boost makes the building work its boost
/// multiplier times as fast for the boost's duration.
/// </summary>
public abstract class PlaceableTroopsProducerBuilding : PlaceableBuildingBase, IBoostable
{
	protected TroopsProducer producer;

	private Booster booster = new Booster();

	private MyTownTroopAdder troopAdder = new MyTownTroopAdder();

	/// <summary>
	/// Set when the troop's wait was ended here rather than run out, so its end makes no troop.
	/// </summary>
	private bool wasTimeGateEndedByHand;

	#region Properties
	/// <summary>
	/// The building's saved queue.
	/// </summary>
	protected abstract List<TroopSummoningData> Queue { get; }

	protected abstract TimeGate BoostingTimeGate { get; }

	protected abstract int BoostDuration { get; }

	protected abstract int BoostCost { get; }

	protected abstract int BoostMultiplier { get; }

	public List<TroopSummoningData> QueueData
	{
		get { return producer.Queue.QueueData; }
	}

	/// <summary>
	/// The room that the queued troops take.
	/// </summary>
	public int QueuedTroopsCount
	{
		get { return producer.Queue.Count; }
	}

	public int MaximumUnitQueueLength
	{
		get { return (BasicBuildingInfo.LevelData as TroopsBuildingLevelData).troopsCapacity; }
	}

	public bool IsProducing
	{
		get { return IsTimeGateActive && TimeGate.Type == TimeGateType.TroopSummoning; }
	}

	/// <summary>
	/// The troop at the head of the queue fits in the town's troop containers.
	/// </summary>
	public bool IsProductionEnabled
	{
		get
		{
			if (producer.Queue.EnqueuedTroops == 0)
			{
				return true;
			}
			ITroopDataForTransactions troopData = MyTownManager.Instance.TroopDatasForTransactions.GetData(producer.Queue.FirstTroopSubType);
			TroopContainersManager containers = MyTownManager.Instance.TroopContainers;
			int freeCapacity = containers.GetContainmentCapacity() - containers.GetOccuppiedCapacity();
			return freeCapacity >= troopData.SpaceInTroopContainer;
		}
	}

	public bool CanSkipProduction
	{
		get { return IsProducing; }
	}

	/// <summary>
	/// A wait as long as what the whole queue still takes, to show it and price its skip.
	/// </summary>
	public TimeGate TotalTime
	{
		get
		{
			float remaining = producer.Queue.TotalTrainingTime;
			if (IsProducing)
			{
				ITroopDataForTransactions troopData = MyTownManager.Instance.TroopDatasForTransactions.GetData(producer.Queue.FirstTroopSubType);
				remaining += TimeGate.RemainingTimeInSeconds - troopData.TimeInCreationQueueInSeconds;
			}
			TimeGate totalTime = new TimeGate();
			totalTime.Start(TimeGateType.TroopSummoning, remaining);
			return totalTime;
		}
	}

	public bool IsBoosting
	{
		get { return booster.IsActive; }
	}

	public int BoostRemainingTime
	{
		get { return booster.RemainingTime; }
	}

	public ResourceAmount BoostResourceCost
	{
		get { return new ResourceAmount(GlobalParams.Instance.GameInfo.GetSkipTimeGatesResourceType(), BoostCost); }
	}

	public virtual string BoostPopUpDescLocalizationKey
	{
		get { return null; }
	}
	#endregion

	#region Producer
	public abstract int GetTroopLevel(int subtype);

	/// <summary>
	/// The level of the building that unlocks the troop.
	/// </summary>
	public abstract int GetProducerLevelRequired(int subtype);

	/// <summary>
	/// Writes the producer's queue into the building's saved state.
	/// </summary>
	protected abstract void RefresLoadingData();

	protected abstract void ReportEnqueueTransaction(int subtype, bool boughtMissingResource);

	protected abstract void ReportCancelTransaction(int subtype);

	protected abstract void ReportSkipTrainingTransaction();

	/// <summary>
	/// Called whenever the queue changes.
	/// </summary>
	protected virtual void OnQueueUpdated()
	{
	}

	public int ActualSummonTroopsBySubtype(int subtype)
	{
		return producer.Queue.GetAmountOfEnqueuedTroops(subtype);
	}

	/// <summary>
	/// Pays the troop's creation cost and queues it. When the town lacks the cost, the player is
	/// offered to buy what is missing first.
	/// </summary>
	public IEnumerator TryEnqueueTroop(int subtype)
	{
		ResourceAmount cost = GetCreationCost(subtype, GetTroopLevel(subtype));
		ResourceAmount missing = ResourceAmount.GetMissingResourceAmount(cost);
		if (missing.amount == 0)
		{
			MyTownManager.Instance.ResourceContainers.Spend(cost.resourceType, cost.amount);
			Enqueue(subtype, false);
		}
		else
		{
			PreEditionOperationValidator.ShowNotEnoughResourcesMessage(missing, () =>
			{
				MyTownManager.Instance.BuyResourceSpendingOtherResource(missing.resourceType, missing.amount, missing.Price.resourceType, missing.Price.amount);
				MyTownManager.Instance.ResourceContainers.Spend(cost.resourceType, cost.amount);
				Enqueue(subtype, true);
			});
		}
		yield break;
	}

	/// <summary>
	/// Takes one troop of the subtype off the queue and gives back what it cost at the given
	/// level.
	/// </summary>
	public void CancelTroopProduction(int subtype, int troopLevel)
	{
		if (!producer.Queue.ContainsTroop(subtype))
		{
			return;
		}
		bool wasInProduction = producer.Queue.FirstTroopSubType == subtype && producer.Queue.FirstTroopAmount == 1;
		producer.Queue.Remove(subtype);

		ResourceAmount cost = GetCreationCost(subtype, troopLevel);
		int notStored;
		MyTownManager.Instance.ResourceContainers.Store(cost.resourceType, cost.amount, out notStored);

		ReportCancelTransaction(subtype);
		if (wasInProduction && IsProducing)
		{
			TimeGate.End();
			wasTimeGateEndedByHand = true;
			StartNextTroop();
		}
		OnQueueChanged();
	}

	/// <summary>
	/// Every queued troop joins the town at once; the caller has paid the skip.
	/// </summary>
	public void SkipTroopsProduction()
	{
		if (IsProducing)
		{
			TimeGate.End();
			wasTimeGateEndedByHand = true;
		}
		List<int> troops = producer.Queue.RemoveAllTroops();
		troopAdder.Add(troops, transform.position);
		ReportSkipTrainingTransaction();
		OnQueueChanged();
	}

	private void Enqueue(int subtype, bool boughtMissingResource)
	{
		producer.Queue.Enqueue(subtype);
		ReportEnqueueTransaction(subtype, boughtMissingResource);
		if (!IsProducing)
		{
			StartNextTroop();
		}
		OnQueueChanged();
	}

	private void StartNextTroop()
	{
		if (producer.Queue.EnqueuedTroops > 0 && IsProductionEnabled && !IsTimeGateActive)
		{
			ITroopDataForTransactions troopData = MyTownManager.Instance.TroopDatasForTransactions.GetData(producer.Queue.FirstTroopSubType);
			TimeGate.Start(TimeGateType.TroopSummoning, troopData.TimeInCreationQueueInSeconds);
			wasTimeGateEndedByHand = false;
			OnTimeGateStarted();
		}
	}

	private void OnTroopProduced()
	{
		int subtype = producer.Queue.Remove();
		troopAdder.Add(subtype, transform.position);
		OnQueueChanged();
		StartNextTroop();
	}

	private void OnQueueChanged()
	{
		RefresLoadingData();
		OnQueueUpdated();
	}

	private ResourceAmount GetCreationCost(int subtype, int troopLevel)
	{
		ITroopDataForTransactions troopData = MyTownManager.Instance.TroopDatasForTransactions.GetData(subtype);
		return new ResourceAmount(troopData.CreationResourceType, troopData.GetDataForLevel(troopLevel).CreationCost);
	}
	#endregion

	#region Behaviour
	public override void OnLoaded(ElementLoadingData data)
	{
		producer = new TroopsProducer(Queue);
		base.OnLoaded(data);
		if (BoostingTimeGate != null)
		{
			booster.SetUp(BoostingTimeGate, BoostDuration, BoostMultiplier);
			booster.onEnded = OnBoostEnded;
		}
	}

	/// <summary>
	/// A queue that waited for room in the containers goes on as soon as there is.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		if (IsLoaded)
		{
			booster.Update();
			if (!IsTimeGateActive)
			{
				StartNextTroop();
			}
		}
	}

	protected override void OnTimeGateFinished(TimeGateType timeGateType)
	{
		base.OnTimeGateFinished(timeGateType);
		if (timeGateType == TimeGateType.TroopSummoning)
		{
			if (wasTimeGateEndedByHand)
			{
				wasTimeGateEndedByHand = false;
			}
			else
			{
				OnTroopProduced();
			}
		}
	}
	#endregion

	#region Boost
	/// <summary>
	/// Pays the boost and starts it.
	/// </summary>
	public void AttemptBoost()
	{
		ResourceAmount cost = BoostResourceCost;
		MyTownManager.Instance.ResourceContainers.Spend(cost.resourceType, cost.amount);
		booster.SetUp(null, BoostDuration, BoostMultiplier);
		booster.onEnded = OnBoostEnded;
		booster.Start();
		Locator.Transactions.EnqueueTransaction(Locator.TransactionFactory.GetBoostTransaction(BasicInfo.ElementID));
		RefreshContextualBar();
	}

	public void CancelBoost()
	{
		booster.Stop();
	}

	private void OnBoostEnded()
	{
		Locator.UIForMyTown.OnBuildingBoostEnded(this);
	}
	#endregion
}
