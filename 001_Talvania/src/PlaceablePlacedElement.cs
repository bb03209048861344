using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An element that stands in the player's town (a building, a scaffolding, an obstacle). It may
/// be waiting on its time gate: while the gate runs the HUD shows its progress, and the player can
/// skip it for a cost or cancel it. Once selected, its contextual bar offers what can be done.
/// </summary>
public abstract class PlaceablePlacedElement : PlaceableElement
{
	[SerializeField]
	private ElementSelectionEffectForBuildings selectionEffect = new ElementSelectionEffectForBuildings();

	/// <summary>
	/// Whether the time gate ran in the last frame, to notice when it ends.
	/// </summary>
	private bool wasTimeGateActive;

	#region Properties
	/// <summary>
	/// The HUD over the element, made by the town's interface.
	/// </summary>
	public HudPlaceableBuilding Hud { get; set; }

	public override ElementSelectionEffect SelectionEffects
	{
		get { return selectionEffect; }
	}

	protected TimeGate TimeGate
	{
		get { return BasicInfo.TimeGate; }
	}

	public bool IsTimeGateActive
	{
		get { return IsLoaded && TimeGate.IsActive; }
	}

	/// <summary>
	/// A construction, an upgrade or a hunt keeps a builder busy.
	/// </summary>
	public bool NeedsBuilder
	{
		get { return IsTimeGateActive && (TimeGate.Type == TimeGateType.Upgrade || TimeGate.Type == TimeGateType.Hunting); }
	}

	/// <summary>
	/// The localization key of the action the element waits on, as a popup's text names it.
	/// </summary>
	public virtual string ActionTextKey
	{
		get { return "ACTION_TEXT_UPGRADE"; }
	}

	/// <summary>
	/// The localization key of the action the element waits on, as a popup's title names it.
	/// </summary>
	public virtual string ActionTitleKey
	{
		get { return "ACTION_TITLE_UPGRADE"; }
	}

	/// <summary>
	/// Skipping the wait needs the skip cost.
	/// </summary>
	public List<Availability> FailedSkipValidations
	{
		get
		{
			List<Availability> failedCases = new List<Availability>();
			ResourceAmount cost = TimeGate.CurrentSkipCost;
			if (TownManager.Instance.MyTownResources.GetAmount(cost.resourceType) < cost.amount)
			{
				failedCases.Add(Availability.NotEnoughResources);
			}
			return failedCases;
		}
	}

	/// <summary>
	/// The buttons of the contextual bar while the element is selected.
	/// </summary>
	public List<ContextualBarButtonData> ContextualButtons
	{
		get { return CreateContextualButtons(); }
	}
	#endregion

	#region Unity Events
	protected override void Update()
	{
		base.Update();
		if (!IsLoaded)
		{
			return;
		}
		bool isTimeGateActive = TimeGate.IsActive;
		if (wasTimeGateActive && !isTimeGateActive)
		{
			wasTimeGateActive = false;
			OnTimeGateEnded(TimeGate.Type);
			OnTimeGateFinished(TimeGate.Type);
		}
		wasTimeGateActive = isTimeGateActive;
	}
	#endregion

	#region Loading
	public override void OnLoaded(ElementLoadingData data)
	{
		base.OnLoaded(data);
		if (Locator.UIForMyTown != null)
		{
			Hud = Locator.UIForMyTown.CreateHud(this);
		}
		if (TimeGate.IsActive)
		{
			OnTimeGateStarted();
		}
	}
	#endregion

	#region Selection
	public override void OnSelected()
	{
		base.OnSelected();
		RefreshContextualBar();
	}

	public override void OnDeselected()
	{
		base.OnDeselected();
		Locator.UIForMyTown.Hud.ContextualBar.IsVisible = false;
	}

	protected void RefreshContextualBar()
	{
		if (IsSelected)
		{
			Locator.UIForMyTown.Hud.ContextualBar.Refresh();
		}
	}

	protected virtual List<ContextualBarButtonData> CreateContextualButtons()
	{
		List<ContextualBarButtonData> buttons = new List<ContextualBarButtonData>();
		if (NeedsBuilder || (IsTimeGateActive && TimeGate.Type == TimeGateType.TROOP_UPGRADE))
		{
			ContextualBarButtonData skipButton = UIWrapper.Instance.GetContextualBarButtonData(UIWrapper.Instance.GetSkipButtonType());
			skipButton.cost = TimeGate.CurrentSkipCost;
			buttons.Add(skipButton);
		}
		if (NeedsBuilder)
		{
			buttons.Add(UIWrapper.Instance.GetContextualBarButtonData(UIWrapper.Instance.GetCancelButtonType()));
		}
		return buttons;
	}

	/// <summary>
	/// Does what a button of the contextual bar stands for; the cancel button acts by itself.
	/// </summary>
	public virtual void OnContextualButtonPressed(int buttonType)
	{
	}
	#endregion

	#region Time gate
	/// <summary>
	/// The element starts waiting: its HUD shows the progress, and it takes a builder when it
	/// needs one.
	/// </summary>
	protected void OnTimeGateStarted()
	{
		wasTimeGateActive = true;
		if (Hud != null)
		{
			Hud.TimeProgressBar.IsVisible = true;
		}
		if (NeedsBuilder && MyTownManager.Instance.IsTownLoaded)
		{
			MyTownManager.Instance.BuildersManager.Employ(this, false);
		}
		RefreshContextualBar();
	}

	private void OnTimeGateEnded(TimeGateType timeGateType)
	{
		if (Hud != null)
		{
			Hud.TimeProgressBar.IsVisible = false;
		}
		if (timeGateType == TimeGateType.Upgrade || timeGateType == TimeGateType.Hunting)
		{
			MyTownManager.Instance.BuildersManager.Release(this);
		}
	}

	/// <summary>
	/// The wait ran out.
	/// </summary>
	protected virtual void OnTimeGateFinished(TimeGateType timeGateType)
	{
		RefreshContextualBar();
	}

	/// <summary>
	/// The wait was skipped for its cost.
	/// </summary>
	protected virtual void OnTimegateSkipped(TimeGateType timeGateType)
	{
		RefreshContextualBar();
	}

	/// <summary>
	/// The wait was given up.
	/// </summary>
	protected virtual void OnTimeGateCancelled(TimeGateType timeGateType)
	{
		RefreshContextualBar();
	}

	/// <summary>
	/// Pays the skip cost, ends the wait at once and reports it.
	/// </summary>
	public virtual void TrySkipTimeGate()
	{
		if (!TimeGate.IsActive)
		{
			return;
		}
		ResourceAmount cost = TimeGate.CurrentSkipCost;
		TimeGateType type = TimeGate.Type;
		MyTownManager.Instance.ResourceContainers.Spend(cost.resourceType, cost.amount);
		TimeGate.End();
		wasTimeGateActive = false;
		Locator.Transactions.EnqueueTransaction(Locator.TransactionFactory.GetSkipTimeGateTransaction(BasicInfo.ElementID));
		OnTimeGateEnded(type);
		OnTimegateSkipped(type);
	}

	/// <summary>
	/// Gives up the wait and reports it.
	/// </summary>
	public virtual void CancelTimeGate()
	{
		if (!TimeGate.IsActive)
		{
			return;
		}
		TimeGateType type = TimeGate.Type;
		TimeGate.End();
		wasTimeGateActive = false;
		Locator.Transactions.EnqueueTransaction(Locator.TransactionFactory.GetCancelTimegateTransaction(BasicInfo.ElementID));
		OnTimeGateEnded(type);
		OnTimeGateCancelled(type);
	}
	#endregion

	#region Relocation
	protected override void OnRelocated(Tile lowestTile)
	{
		base.OnRelocated(lowestTile);
		Locator.Transactions.EnqueueTransaction(Locator.TransactionFactory.GetElementRelocationTransaction(BasicInfo.ElementID, new Tile(lowestTile.row, lowestTile.column)));
	}
	#endregion
}
