using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An obstacle of the player's town (a rock, a tree, a creature). Removing it costs what its data
/// says and keeps a builder busy for its removal time; then it leaves the town and the player gets
/// its reward.
/// </summary>
public class PlaceableObstacleBase : PlaceablePlacedElement
{
	#region Properties
	public BasicObstacleInfo BasicObstacleInfo
	{
		get { return BasicInfo as BasicObstacleInfo; }
	}

	/// <summary>
	/// A static obstacle is removed with the bar's static remove button.
	/// </summary>
	protected virtual bool IsStatic
	{
		get { return true; }
	}

	public override string ActionTextKey
	{
		get { return "ACTION_TEXT_REMOVE"; }
	}

	public override string ActionTitleKey
	{
		get { return "ACTION_TITLE_REMOVE"; }
	}
	#endregion

	#region Removal
	protected virtual RemoveConditions GetRemoveConditions()
	{
		return new RemoveConditions();
	}

	/// <summary>
	/// What keeps the removal from starting: the first of the conditions that fail, or Available.
	/// </summary>
	public Availability RemoveAvailability()
	{
		RemoveConditions conditions = GetRemoveConditions();
		BuildingOperationConditions operationConditions = conditions;
		ResourceAmount cost = BasicObstacleInfo.RemoveCost;
		Helpers.FillBuildingOperationConditions(ref operationConditions, cost.resourceType, cost.amount);
		return conditions.Availability;
	}

	/// <summary>
	/// Pays the removal and starts it, with a builder, and reports it.
	/// </summary>
	public virtual void TryRemove(bool boughtMissingResource)
	{
		ResourceAmount cost = BasicObstacleInfo.RemoveCost;
		MyTownManager.Instance.ResourceContainers.Spend(cost.resourceType, cost.amount);
		Locator.Transactions.EnqueueTransaction(Locator.TransactionFactory.GetRemoveObstacleTransaction(BasicInfo.ElementID, boughtMissingResource));
		TimeGate.Start(TimeGateType.Hunting, BasicObstacleInfo.RemovalTime);
		OnTimeGateStarted();
	}

	protected override void OnTimeGateFinished(TimeGateType timeGateType)
	{
		base.OnTimeGateFinished(timeGateType);
		if (timeGateType == TimeGateType.Hunting)
		{
			OnRemoved();
		}
	}

	protected override void OnTimegateSkipped(TimeGateType timeGateType)
	{
		base.OnTimegateSkipped(timeGateType);
		if (timeGateType == TimeGateType.Hunting)
		{
			OnRemoved();
		}
	}

	/// <summary>
	/// The obstacle leaves the town, and its reward is stored.
	/// </summary>
	protected virtual void OnRemoved()
	{
		ResourceAmount reward = Reward;
		if (reward != null && reward.amount > 0)
		{
			int notStored;
			MyTownManager.Instance.ResourceContainers.Store(reward.resourceType, reward.amount, out notStored);
		}
		MyTownManager.Instance.ClearSelected(this);
		MyTownManager.Instance.OnElementRemoved(BasicInfo);
		Destroy(gameObject);
	}

	protected virtual ResourceAmount Reward
	{
		get { return BasicObstacleInfo.Reward; }
	}
	#endregion

	#region Contextual bar
	protected override List<ContextualBarButtonData> CreateContextualButtons()
	{
		List<ContextualBarButtonData> buttons = base.CreateContextualButtons();
		if (IsStatic && !IsTimeGateActive)
		{
			ContextualBarButtonData removeButton = UIWrapper.Instance.GetContextualBarButtonData(UIWrapper.Instance.GetRemoveStaticButtonType());
			removeButton.cost = BasicObstacleInfo.RemoveCost;
			buttons.Add(removeButton);
		}
		return buttons;
	}

	public override void OnContextualButtonPressed(int buttonType)
	{
		base.OnContextualButtonPressed(buttonType);
		if (buttonType == UIWrapper.Instance.GetRemoveStaticButtonType() || buttonType == UIWrapper.Instance.GetRemoveMovingButtonType())
		{
			PreEditionOperationValidator.ValidateRemoveObstacle(this, false);
		}
		else if (buttonType == UIWrapper.Instance.GetSkipButtonType())
		{
			TrySkipTimeGate();
		}
	}
	#endregion
}
