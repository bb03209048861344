using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A building the player picked in the shop, while it waits to be placed in the town. It shows the
/// building's model on the best free spot around the middle of the screen. When the player confirms
/// the spot and the purchase is validated, the building is paid and put under construction there; a
/// subtype in BuildingCanPurchaseAgain moves on to the next free spot to be bought again, any other
/// is done. Cancelling drops the purchase.
/// </summary>
public class PlaceAfterPurchaseHelper : MonoBehaviour
{
	[SerializeField]
	private UIButtonBase confirmButton;
	[SerializeField]
	private UIButtonBase cancelButton;

	protected int buildingSubType;

	private List<int> buildingCanPurchaseAgain = new List<int>();
	private int size;
	private Tile lowestTile;
	private Tile lastLowestTile;
	private GameObject model;

	protected List<int> BuildingCanPurchaseAgain
	{
		get { return buildingCanPurchaseAgain; }
	}

	/// <summary>
	/// The building's first level cost, with the extra cost of the ones the player already has.
	/// </summary>
	public virtual ResourceAmount BuildCost
	{
		get
		{
			BuildingData buildingData = GlobalParams.Instance.BuildingsData.GetData(buildingSubType);
			return new ResourceAmount(buildingData.costResourceType, buildingData.GetBuildCost(buildingSubType));
		}
	}

	/// <summary>
	/// A builder must be free and the town must hold the build cost.
	/// </summary>
	public List<Availability> FailedPurchaseValidations
	{
		get
		{
			BuildingOperationConditions conditions = new BuildingOperationConditions();
			ResourceAmount cost = BuildCost;
			Helpers.FillBuildingOperationConditions(ref conditions, cost.resourceType, cost.amount);
			return conditions.FailedAvailabilityCases;
		}
	}

	protected virtual void Awake()
	{
		confirmButton.Pressed += OnConfirmButtonPressed;
		cancelButton.Pressed += OnCancelButtonPressed;
	}

	public virtual void Initialize(int buildingSubType)
	{
		this.buildingSubType = buildingSubType;
		size = TownManager.Instance.OriginalBuidings.GetBuildingSize(buildingSubType);
		model = TownManager.Instance.OriginalBuidings.InstantiateBuildingModel(buildingSubType, 1, false);
		model.transform.parent = transform;
		model.transform.localPosition = Vector3.zero;
		lowestTile = new PurchasedElementLocationSelector().CalculateBestLowestTile(size);
		transform.position = SceneElementUtils.GetElementCenterPosition(lowestTile, size);
	}

	/// <summary>
	/// The helper stays on the spot it was given.
	/// </summary>
	protected virtual void Update()
	{
		transform.position = SceneElementUtils.GetElementCenterPosition(lowestTile, size);
	}

	private void OnConfirmButtonPressed(IPressable button)
	{
		PreEditionOperationValidator.ValidatePurchaseBuilding(this);
	}

	private void OnCancelButtonPressed(IPressable button)
	{
		Destroy();
	}

	/// <summary>
	/// Pays the building, puts it under construction on the spot and reports it.
	/// </summary>
	public void PurchaseBuilding()
	{
		ResourceAmount cost = BuildCost;
		ResourceContainer resources = TownManager.Instance.MyTownResources;
		resources.SetAmount(cost.resourceType, resources.GetAmount(cost.resourceType) - cost.amount);

		string elementId = Guid.NewGuid().ToString();
		LoadBuildingUnderConstruction(elementId);
		Locator.Transactions.EnqueueTransaction(Locator.TransactionFactory.GetPlaceElementTransaction(elementId, lowestTile, buildingSubType));

		if (BuildingCanPurchaseAgain.Contains(buildingSubType))
		{
			Tile nextLowestTile = new PurchasedElementLocationSelector().CalculateNextLowestTile(lowestTile, size, lastLowestTile);
			lastLowestTile = lowestTile;
			lowestTile = nextLowestTile;
		}
		else
		{
			Destroy();
		}
	}

	private void LoadBuildingUnderConstruction(string elementId)
	{
		BuildingLoadingData data = LevelLoader.Instance.DataForMyTown.townLoadingData.CreateBuildingLoadingData(buildingSubType, elementId, lowestTile);
		int buildTime = GlobalParams.Instance.BuildingsData.GetData(buildingSubType).GetLevelData(1).BuildTimeInSeconds;
		data.timeGate.Start(TimeGateType.Upgrade, buildTime);

		TownManager town = TownManager.Instance;
		TownLoader loader = new TownLoader(town.OnBuildingCreated, town.OnBuildingUnderConstructionCreated, town.OnObstacleCreated, town.OnDecorationCreated);
		loader.LoadBuildingUnderConstruction(data);
	}

	protected virtual void Destroy()
	{
		Destroy(model);
		Destroy(gameObject);
	}
}
