using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A built building of the player's town. It goes up a level through an upgrade: the cost is paid,
/// a builder works on it during the next level's build time, and the level rises when the wait
/// ends or is skipped.
/// </summary>
public abstract class PlaceableBuildingBase : PlaceablePlacedBuilding
{
	#region Properties
	public BasicBuildingInfo BasicBuildingInfo
	{
		get { return BasicInfo as BasicBuildingInfo; }
	}

	public bool NextLevelExists
	{
		get { return BasicBuildingInfo.NextLevelData != null; }
	}

	/// <summary>
	/// What reaching the next level costs; null at the highest level.
	/// </summary>
	public ResourceAmount UpgradeCost
	{
		get
		{
			if (!NextLevelExists)
			{
				return null;
			}
			return new ResourceAmount(BasicBuildingInfo.Data.costResourceType, BasicBuildingInfo.NextLevelData.UpgradeCost);
		}
	}

	/// <summary>
	/// What keeps the upgrade from starting now; empty when it can start.
	/// </summary>
	public List<Availability> FailedUpgradeValidations
	{
		get { return CreateUpgradeConditionsObject().FailedAvailabilityCases; }
	}

	/// <summary>
	/// A building with a gizmo at work takes no other.
	/// </summary>
	public virtual bool HasGizmo
	{
		get { return false; }
	}

	public override string ActionTextKey
	{
		get { return "ACTION_TEXT_UPGRADE"; }
	}

	public override string ActionTitleKey
	{
		get { return "ACTION_TITLE_UPGRADE"; }
	}
	#endregion

	#region Upgrade
	protected virtual UpgradeConditions CreateUpgradeConditionsObject()
	{
		UpgradeConditions conditions = new UpgradeConditions();
		ResourceAmount cost = UpgradeCost;
		BuildingOperationConditions operationConditions = conditions;
		Helpers.FillBuildingOperationConditions(ref operationConditions, cost.resourceType, cost.amount);
		IBoostable boostable = this as IBoostable;
		conditions.isBoosting = boostable != null && boostable.IsBoosting;
		return conditions;
	}

	/// <summary>
	/// Pays the upgrade, starts its wait with a builder and reports it.
	/// </summary>
	public void TryStartUpgrade(bool boughtMissingResource)
	{
		ResourceAmount cost = UpgradeCost;
		MyTownManager.Instance.ResourceContainers.Spend(cost.resourceType, cost.amount);
		TimeGate.Start(TimeGateType.Upgrade, BasicBuildingInfo.NextLevelData.BuildTimeInSeconds);
		Locator.Transactions.EnqueueTransaction(Locator.TransactionFactory.GetElementUpgradeTransaction(BasicInfo.ElementID, boughtMissingResource));
		OnTimeGateStarted();
	}

	/// <summary>
	/// The building reaches its next level.
	/// </summary>
	protected virtual void Upgrade()
	{
		((BuildingLoadingData)BasicInfo.LoadingData).level++;
		MyTownManager.Instance.OnBuildingUpgraded(BasicBuildingInfo);
		RefreshContextualBar();
	}

	protected override void OnTimeGateFinished(TimeGateType timeGateType)
	{
		base.OnTimeGateFinished(timeGateType);
		if (timeGateType == TimeGateType.Upgrade)
		{
			Upgrade();
		}
	}

	protected override void OnTimegateSkipped(TimeGateType timeGateType)
	{
		base.OnTimegateSkipped(timeGateType);
		if (timeGateType == TimeGateType.Upgrade)
		{
			Upgrade();
		}
	}

	/// <summary>
	/// A cancelled upgrade gives its cost back.
	/// </summary>
	protected override void OnTimeGateCancelled(TimeGateType timeGateType)
	{
		if (timeGateType == TimeGateType.Upgrade)
		{
			ResourceAmount cost = UpgradeCost;
			int notStored;
			MyTownManager.Instance.ResourceContainers.Store(cost.resourceType, cost.amount, out notStored);
		}
		base.OnTimeGateCancelled(timeGateType);
	}
	#endregion

	#region Contextual bar
	protected override List<ContextualBarButtonData> CreateContextualButtons()
	{
		List<ContextualBarButtonData> buttons = new List<ContextualBarButtonData>();
		buttons.Add(UIWrapper.Instance.GetContextualBarButtonData(UIWrapper.Instance.GetInfoButtonType()));
		if (NextLevelExists && !IsTimeGateActive)
		{
			ContextualBarButtonData upgradeButton = UIWrapper.Instance.GetContextualBarButtonData(UIWrapper.Instance.GetUpgradeButtonType());
			upgradeButton.cost = UpgradeCost;
			buttons.Add(upgradeButton);
		}
		buttons.AddRange(base.CreateContextualButtons());
		return buttons;
	}

	public override void OnContextualButtonPressed(int buttonType)
	{
		base.OnContextualButtonPressed(buttonType);
		if (buttonType == UIWrapper.Instance.GetInfoButtonType())
		{
			ShowBuildingInfo(InfoWindowType.Info);
		}
		else if (buttonType == UIWrapper.Instance.GetUpgradeButtonType())
		{
			PreEditionOperationValidator.ValidateUpgrade(this);
		}
	}

	private void ShowBuildingInfo(InfoWindowType windowType)
	{
		UIBuildingInfo buildingInfo = Locator.UIForMyTown.ServiceLocator.GetService<UIBuildingInfo>();
		if (buildingInfo != null)
		{
			buildingInfo.Setup(windowType, this);
		}
	}

	/// <summary>
	/// The stats the building's info window shows: its hit points now, at the next level and at
	/// the highest.
	/// </summary>
	public virtual List<StatUIData> GetRequiredStatIndicators(bool isForUpgradeScreen)
	{
		List<StatUIData> stats = new List<StatUIData>();
		int hitPoints = BasicBuildingInfo.LevelData.HitPoints;
		int maximum = BasicBuildingInfo.HighestLevelData.HitPoints;
		if (isForUpgradeScreen && NextLevelExists)
		{
			stats.Add(new StatUIData(StatDescriptor.Type.Hp, hitPoints, BasicBuildingInfo.NextLevelData.HitPoints, maximum));
		}
		else
		{
			stats.Add(new StatUIData(StatDescriptor.Type.Hp, hitPoints, maximum));
		}
		return stats;
	}
	#endregion
}
