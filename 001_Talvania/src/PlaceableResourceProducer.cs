using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A building of the player's town that produces a resource: every hour it makes its level's
/// production, into its own storage until that is full, and the player collects what it made into
/// the town's containers. A boost makes it produce its boost multiplier times as fast for the
/// boost's duration; no production runs during an upgrade.
/// </summary>
public abstract class PlaceableResourceProducer : PlaceableResourceBuilding, IBoostable
{
	private const float SECONDS_PER_HOUR = 3600f;

	private Booster booster = new Booster();

	/// <summary>
	/// What was produced that doesn't make a whole unit yet.
	/// </summary>
	private float producedFraction;

	#region Properties
	/// <summary>
	/// The first of the resources the building stores.
	/// </summary>
	public int ProducedResourceType
	{
		get { return Resources.ResourceTypes[0]; }
	}

	/// <summary>
	/// What the building holds now, ready to be collected.
	/// </summary>
	public int StoredAmount
	{
		get { return Resources.GetAmount(ProducedResourceType); }
	}

	protected abstract TimeGate BoostingTimeGate { get; }

	protected abstract int BoostCost { get; }

	protected abstract int BoostDuration { get; }

	protected abstract int BoostMultiplier { get; }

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

	private bool IsProducing
	{
		get { return IsLoaded && !(IsTimeGateActive && TimeGate.Type == TimeGateType.Upgrade); }
	}

	private float ProductionPerSecond
	{
		get
		{
			ResourceProducerLevelData levelData = BasicBuildingInfo.LevelData as ResourceProducerLevelData;
			float multiplier = IsBoosting ? BoostMultiplier : 1;
			return levelData.ProductionPerHour * multiplier / SECONDS_PER_HOUR;
		}
	}
	#endregion

	#region Behaviour
	public override void OnLoaded(ElementLoadingData data)
	{
		base.OnLoaded(data);
		if (BoostingTimeGate != null)
		{
			booster.SetUp(BoostingTimeGate, BoostDuration, BoostMultiplier);
			booster.onEnded = OnBoostEnded;
		}
	}

	protected override void Update()
	{
		base.Update();
		if (IsLoaded)
		{
			booster.Update();
		}
		if (IsProducing)
		{
			Produce(Time.deltaTime);
		}
	}

	private void Produce(float seconds)
	{
		producedFraction += ProductionPerSecond * seconds;
		int wholeUnits = Mathf.FloorToInt(producedFraction);
		if (wholeUnits > 0)
		{
			producedFraction -= wholeUnits;
			int type = ProducedResourceType;
			int amount = Mathf.Min(Resources.GetAmount(type) + wholeUnits, Resources.GetCapacity(type));
			Resources.SetAmount(type, amount);
		}
	}
	#endregion

	#region Collect
	/// <summary>
	/// Moves what the building holds into the town's containers; what doesn't fit stays.
	/// </summary>
	public void Collect(bool createTransaction)
	{
		int type = ProducedResourceType;
		int storedAmount = Resources.GetAmount(type);
		int notStored;
		MyTownManager.Instance.ResourceContainers.Store(type, storedAmount, out notStored);
		Resources.SetAmount(type, notStored);
		OnCollected(storedAmount - notStored, createTransaction);
	}

	/// <summary>
	/// Called with the amount that went into the town's containers.
	/// </summary>
	protected virtual void OnCollected(int storedAmount, bool createTransaction)
	{
		if (createTransaction && storedAmount > 0)
		{
			Locator.Transactions.EnqueueTransaction(Locator.TransactionFactory.GetCollectResourceTransaction(BasicInfo.ElementID, storedAmount));
		}
		RefreshContextualBar();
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

	#region Contextual bar
	protected override List<ContextualBarButtonData> CreateContextualButtons()
	{
		List<ContextualBarButtonData> buttons = base.CreateContextualButtons();
		if (StoredAmount > 0)
		{
			buttons.Add(UIWrapper.Instance.GetContextualBarButtonData(UIWrapper.Instance.GetCollectButtonType()));
		}
		if (!IsBoosting && !IsTimeGateActive)
		{
			ContextualBarButtonData boostButton = UIWrapper.Instance.GetContextualBarButtonData(UIWrapper.Instance.GetBoostButtonType());
			boostButton.cost = BoostResourceCost;
			buttons.Add(boostButton);
		}
		return buttons;
	}

	public override void OnContextualButtonPressed(int buttonType)
	{
		base.OnContextualButtonPressed(buttonType);
		if (buttonType == UIWrapper.Instance.GetCollectButtonType())
		{
			Collect(true);
		}
		else if (buttonType == UIWrapper.Instance.GetBoostButtonType())
		{
			AttemptBoost();
		}
	}
	#endregion
}
