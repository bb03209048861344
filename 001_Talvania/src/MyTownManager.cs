using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manager of the player's own town. It loads the town from the data of the session start, keeps
/// its resources, builders and troops, and lets the player select, move and upgrade its elements
/// through the town edition helper.
/// </summary>
public abstract class MyTownManager : TownManager
{
	#region Members
	/// <summary>
	/// The slots of a ResourceAmountContainer.
	/// </summary>
	private const int RESOURCE_TYPES_COUNT = 6;

	[SerializeField]
	private SelectionTileHighlightManager selectionHighlights = new SelectionTileHighlightManager();
	[SerializeField]
	private HuntObstacleEffects huntObstacleEffects = new HuntObstacleEffects();
	[SerializeField]
	private List<TroopAtTownBase> troopPrefabs = new List<TroopAtTownBase>();
	[SerializeField]
	private string enemyTownSearchSceneName = "Get Enemy Kingdom";

	private MyTownResourceContainers resourceContainers;

	/// <summary>
	/// Called with the building's info when an upgrade of it ends.
	/// </summary>
	public event Action<BasicBuildingInfo> BuildingUpgraded;
	#endregion

	#region Properties
	public static new MyTownManager Instance
	{
		get { return TownManager.Instance as MyTownManager; }
	}

	public abstract TownEditionHelper TownEditionHelper { get; }

	public MyTownResourceContainers ResourceContainers
	{
		get { return resourceContainers; }
	}

	public override ResourceContainer MyTownResources
	{
		get { return resourceContainers; }
	}

	public TroopInstanceDescriptions TroopInstanceDescriptions
	{
		get { return LevelLoader.Instance.DataForMyTown.troops; }
	}

	public TroopDatasForTransactions TroopDatasForTransactions
	{
		get { return LevelLoader.Instance.DataForMyTown.troopDatasForTransactions; }
	}

	public BuildersManager BuildersManager { get; private set; }

	public TroopContainersManager TroopContainers { get; private set; }

	public TroopInstantiatorAtTownBase TroopInstantiator { get; private set; }

	public SelectionTileHighlightManager SelectionHighlights
	{
		get { return selectionHighlights; }
	}

	public HuntObstacleEffects HuntObstacleEffects
	{
		get { return huntObstacleEffects; }
	}

	/// <summary>
	/// The moving obstacles of the town (its wandering creatures), loaded after the rest.
	/// </summary>
	public List<ObstacleLoadingData> MovingObstacles { get; protected set; }

	public PlaceableElement SelectedElement
	{
		get { return TownEditionHelper.SelectedElement; }
	}

	public PlaceableBuildingBase SelectedBuilding
	{
		get { return SelectedElement as PlaceableBuildingBase; }
	}

	public PlaceableBuildingBase MainBuilding { get; private set; }

	protected override TownLoadingData TownLoadingData
	{
		get { return LevelLoader.Instance.DataForMyTown.townLoadingData; }
	}
	#endregion

	#region Unity Events
	protected override void Awake()
	{
		base.Awake();
		resourceContainers = new MyTownResourceContainers(this);
		MovingObstacles = new List<ObstacleLoadingData>();
	}
	#endregion

	#region Loading
	protected override void BuildComponents()
	{
		base.BuildComponents();
		BuildersManager = new BuildersManager();
		TroopContainers = new TroopContainersManager();
		TroopInstantiator = new TroopInstantiatorAtMyTown();
	}

	protected override TownLoader CreateTownLoader()
	{
		return new MyTownLoader(OnBuildingCreated, OnBuildingUnderConstructionCreated, OnObstacleCreated, OnDecorationCreated);
	}

	/// <summary>
	/// Once every element is in place: the moving obstacles join, the session's resources are put
	/// in the containers, the builders go to the waits in progress and the troops appear.
	/// </summary>
	protected override void OnTownElementsInstantiated()
	{
		LoadMovingObstacles();
		SetResourcesFromSession();
		EmployBuildersOnActiveTimeGates();
		AddTroopsFromSession();

		base.OnTownElementsInstantiated();
		TownEditionHelper.Initialize();
		ShowSpecialPackages();
	}

	private void LoadMovingObstacles()
	{
		TownLoader loader = CreateTownLoader();
		foreach (ObstacleLoadingData data in MovingObstacles)
		{
			loader.LoadObstacle(data);
		}
	}

	private void SetResourcesFromSession()
	{
		ResourceAmountContainer sessionResources = LevelLoader.Instance.DataForMyTown.myTownResources;
		for (int resourceType = 0; resourceType < RESOURCE_TYPES_COUNT; resourceType++)
		{
			resourceContainers.SetAmount(resourceType, sessionResources.GetAmount(resourceType));
		}
	}

	private void EmployBuildersOnActiveTimeGates()
	{
		foreach (BasicElementInfo info in AllElements)
		{
			PlaceablePlacedElement element = info.ElementBehaviour as PlaceablePlacedElement;
			if (element != null && element.NeedsBuilder)
			{
				BuildersManager.Employ(element, true);
			}
		}
	}

	private void AddTroopsFromSession()
	{
		PlaceableBuildingBase troopsOrigin = MainBuilding;
		Vector3 origin = troopsOrigin != null ? troopsOrigin.transform.position : Vector3.zero;
		foreach (TroopInstancesDescription troop in TroopInstanceDescriptions.NonZeroAmountTroops)
		{
			for (int i = 0; i < troop.amount; i++)
			{
				TroopAtTownBase instance = TroopInstantiator.Instantiate(troop.subtype, origin);
				TroopContainers.AddTroopToContainer(instance);
			}
		}
	}

	/// <summary>
	/// The special packages on offer are shown once the town is loaded.
	/// </summary>
	protected virtual void ShowSpecialPackages()
	{
	}
	#endregion

	#region Elements
	public override void OnBuildingCreated(BasicBuildingInfo info)
	{
		base.OnBuildingCreated(info);

		PlaceableResourceContainer container = info.ElementBehaviour as PlaceableResourceContainer;
		if (container != null)
		{
			resourceContainers.AddContainer(container);
		}
		PlaceableBuilderBuilding builder = info.ElementBehaviour as PlaceableBuilderBuilding;
		if (builder != null)
		{
			BuildersManager.AddBuilder(builder);
		}
		PlaceableTroopsContainer troopsContainer = info.ElementBehaviour as PlaceableTroopsContainer;
		if (troopsContainer != null)
		{
			TroopContainers.AddContainer(troopsContainer);
		}
		if (GlobalParams.Instance.GameInfo.IsMainBuilding(info.Subtype))
		{
			MainBuilding = info.ElementBehaviour as PlaceableBuildingBase;
		}
	}

	public override void OnElementRemoved(BasicElementInfo info)
	{
		base.OnElementRemoved(info);
		resourceContainers.RemoveContainer(info.ElementBehaviour as PlaceableResourceContainer);
	}

	/// <summary>
	/// Called by a building when its upgrade ends. A wall, taken out of its neighbours for the
	/// upgrade, joins them again.
	/// </summary>
	public void OnBuildingUpgraded(BasicBuildingInfo info)
	{
		if (info.BlockingBuildingConnections != null)
		{
			UpdateBlockingBuildings(info);
		}
		if (GlobalParams.Instance.GameInfo.IsMainBuilding(info.Subtype))
		{
			OnMainBuildingUpgraded(info);
		}
		if (BuildingUpgraded != null)
		{
			BuildingUpgraded(info);
		}
	}

	protected virtual void OnMainBuildingUpgraded(BasicBuildingInfo buildingInfo)
	{
	}

	/// <summary>
	/// Creates the trap that a hunted moving obstacle leaves on the town. The trap takes the
	/// creature's id, and its place among the town's elements.
	/// </summary>
	public BasicObstacleInfo CreateTrap(TrapObstacleLoadingData data)
	{
		BasicElementInfo creature = SlowFindElementInfoById(data.id);
		if (creature != null)
		{
			OnElementRemoved(creature);
		}
		return CreateTownLoader().LoadObstacle(data);
	}

	public TroopAtTownBase GetTroopPrefab(int subtype)
	{
		foreach (TroopAtTownBase prefab in troopPrefabs)
		{
			if (prefab.Subtype == subtype)
			{
				return prefab;
			}
		}
		return null;
	}
	#endregion

	#region Selection
	public override void ProcessInput(ref bool wasInputConsumed)
	{
		base.ProcessInput(ref wasInputConsumed);
		if (!wasInputConsumed)
		{
			TownEditionHelper.ProcessInput(ref wasInputConsumed);
		}
	}

	/// <summary>
	/// Deselects the element, when it is the selected one.
	/// </summary>
	public void ClearSelected(PlaceableElement element)
	{
		if (SelectedElement == element)
		{
			TownEditionHelper.ClearSelectedElement();
		}
	}
	#endregion

	#region Resources
	/// <summary>
	/// The missing resource is bought with another one: the price is spent and the bought amount
	/// stored.
	/// </summary>
	public void BuyResourceSpendingOtherResource(int resourceTypeToBuy, int amountToBuy, int resourceTypeToSpend, int amountToSpend)
	{
		int notStored;
		resourceContainers.Spend(resourceTypeToSpend, amountToSpend);
		resourceContainers.Store(resourceTypeToBuy, amountToBuy, out notStored);
	}
	#endregion

	#region Scenes
	/// <summary>
	/// Leaves the town for the search of an enemy to raid, once what the town has not yet reported
	/// is reported.
	/// </summary>
	public virtual void TryToLoadEnemyTown()
	{
		TownEditionHelper.ClearSelectedElement();
		Locator.Transactions.OnSceneChange(() => Application.LoadLevel(enemyTownSearchSceneName), null);
	}
	#endregion
}
