using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the manager of every town scene (the player's own, an enemy's, a friend's, a replay).
/// It holds the town while the scene lives: the pre-load operations are run, the town's elements
/// are instantiated from its loading data and kept here, and the input reaches the town through
/// it. There is one at a time, in Instance.
/// </summary>
[RequireComponent(typeof(ResourcePool))]
public abstract class TownManager : MonoBehaviour
{
	#region Members
	[SerializeField]
	private OriginalBuildings originalBuildings = new OriginalBuildings();

	private PreTownLoadOperations preLoadOperations;

	private List<BasicBuildingInfo> buildings = new List<BasicBuildingInfo>();
	private List<BasicUnderConstructionBuildingInfo> buildingsUnderConstruction = new List<BasicUnderConstructionBuildingInfo>();
	private List<BasicObstacleInfo> obstacles = new List<BasicObstacleInfo>();
	private List<BasicDecorationInfoBase> decorations = new List<BasicDecorationInfoBase>();

	/// <summary>
	/// The walls of the town, whose connections follow their neighbours.
	/// </summary>
	private List<BasicBuildingInfo> blockingBuildings = new List<BasicBuildingInfo>();

	/// <summary>
	/// Called once the town's elements are instantiated and the town counts as loaded.
	/// </summary>
	public Action SceneLoadedDelegate;
	#endregion

	#region Properties
	public static TownManager Instance { get; private set; }

	public ResourcePool ResourcePool { get; private set; }

	public BatchingManager Batching { get; private set; }

	/// <summary>
	/// The grid of the scenery, which lives in the town's non-gameplay scene.
	/// </summary>
	public LevelAttributes LevelAttributes { get; private set; }

	/// <summary>
	/// The prefabs that the buildings of the town are instantiated from.
	/// </summary>
	public OriginalBuildings OriginalBuidings
	{
		get { return originalBuildings; }
	}

	/// <summary>
	/// The resources of the player: what the own town holds, or what the player brought to
	/// another's town.
	/// </summary>
	public abstract ResourceContainer MyTownResources { get; }

	public bool IsTownLoaded { get; private set; }

	public List<BasicBuildingInfo> Buildings
	{
		get { return buildings; }
	}

	public List<BasicUnderConstructionBuildingInfo> BuildingsUnderConstruction
	{
		get { return buildingsUnderConstruction; }
	}

	/// <summary>
	/// The layout that the town is loaded from; null loads no element.
	/// </summary>
	protected abstract TownLoadingData TownLoadingData { get; }
	#endregion

	#region Unity Events
	protected virtual void Awake()
	{
		Instance = this;
		ResourcePool = GetComponent<ResourcePool>();
		Batching = new BatchingManager();
		LevelAttributes = (LevelAttributes)FindObjectOfType(typeof(LevelAttributes));
	}

	/// <summary>
	/// The load starts one frame after Start, so that every object of the scene has run its own
	/// Start and subscribed to SceneLoadedDelegate by then.
	/// </summary>
	protected virtual void Start()
	{
		SetAudioSource();
		BuildComponents();
		StartCoroutine(RunPreLoadOperations());
	}

	protected virtual void Update()
	{
		if (IsTownLoaded)
		{
			bool wasInputConsumed = false;
			ProcessInput(ref wasInputConsumed);
		}
	}

	protected virtual void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
	#endregion

	#region Loading
	private IEnumerator RunPreLoadOperations()
	{
		yield return null;
		preLoadOperations = InstantiatePreLoadOperationsObject();
		preLoadOperations.Start(OnPreloadOperationsDone);
	}

	protected virtual PreTownLoadOperations InstantiatePreLoadOperationsObject()
	{
		return new PreTownLoadOperations();
	}

	/// <summary>
	/// Builds what the town needs before its elements are loaded: the scene's templates
	/// (scaffoldings, ruins, fill effects) are gathered before any element asks for a copy.
	/// </summary>
	protected virtual void BuildComponents()
	{
		if (CommonLevelAssetManager.Instance != null)
		{
			CommonLevelAssetManager.Instance.Initiate();
		}
	}

	protected virtual void SetAudioSource()
	{
	}

	/// <summary>
	/// The town's elements are instantiated once the pre-load operations are done.
	/// </summary>
	protected virtual void OnPreloadOperationsDone()
	{
		TownLoadingData townData = TownLoadingData;
		if (townData != null)
		{
			CreateTownLoader().LoadTown(townData);
		}
		OnTownElementsInstantiated();
	}

	protected virtual TownLoader CreateTownLoader()
	{
		return new TownLoader(OnBuildingCreated, OnBuildingUnderConstructionCreated, OnObstacleCreated, OnDecorationCreated);
	}

	/// <summary>
	/// The walls are connected and the static meshes combined once every element is in place;
	/// then the town counts as loaded.
	/// </summary>
	protected virtual void OnTownElementsInstantiated()
	{
		BlockingBuildingUtils.SetupAllBlockingBuildings(blockingBuildings);
		IsTownLoaded = true;
		if (SceneLoadedDelegate != null)
		{
			SceneLoadedDelegate();
		}
	}
	#endregion

	#region Elements
	public virtual void OnBuildingCreated(BasicBuildingInfo info)
	{
		buildings.Add(info);
		if (info.BlockingBuildingConnections != null)
		{
			blockingBuildings.Add(info);
		}
	}

	public virtual void OnBuildingUnderConstructionCreated(BasicUnderConstructionBuildingInfo info)
	{
		buildingsUnderConstruction.Add(info);
	}

	public virtual void OnObstacleCreated(BasicObstacleInfo info)
	{
		obstacles.Add(info);
	}

	public virtual void OnDecorationCreated(BasicDecorationInfoBase info)
	{
		decorations.Add(info);
	}

	/// <summary>
	/// Forgets an element that left the town (an obstacle removed, a construction finished).
	/// </summary>
	public virtual void OnElementRemoved(BasicElementInfo info)
	{
		buildings.Remove(info as BasicBuildingInfo);
		buildingsUnderConstruction.Remove(info as BasicUnderConstructionBuildingInfo);
		obstacles.Remove(info as BasicObstacleInfo);
		decorations.Remove(info as BasicDecorationInfoBase);
		blockingBuildings.Remove(info as BasicBuildingInfo);
	}

	/// <summary>
	/// Looks through every element of the town; null when none has the id.
	/// </summary>
	public BasicElementInfo SlowFindElementInfoById(string id)
	{
		foreach (BasicElementInfo info in AllElements)
		{
			if (info.ElementID == id)
			{
				return info;
			}
		}
		return null;
	}

	public IEnumerable<BasicElementInfo> AllElements
	{
		get
		{
			foreach (BasicBuildingInfo info in buildings)
			{
				yield return info;
			}
			foreach (BasicUnderConstructionBuildingInfo info in buildingsUnderConstruction)
			{
				yield return info;
			}
			foreach (BasicObstacleInfo info in obstacles)
			{
				yield return info;
			}
			foreach (BasicDecorationInfoBase info in decorations)
			{
				yield return info;
			}
		}
	}
	#endregion

	#region Blocking buildings
	public void InitializeSelectedBlockingBuildings(BasicBuildingInfo blockingBuilding)
	{
		BlockingBuildingUtils.InitializeSelectBuilding(blockingBuildings, blockingBuilding);
	}

	/// <summary>
	/// The wall leaves the list, and it and its former neighbours rebuild their connections.
	/// </summary>
	public void RemoveBlockingBuild(BasicBuildingInfo blockingBuilding)
	{
		blockingBuildings.Remove(blockingBuilding);
		BlockingBuildingUtils.SetupMyBlockingBuild(blockingBuilding);
	}

	/// <summary>
	/// A moved wall leaves its former neighbours and joins the ones around its new place.
	/// </summary>
	public void UpdateBlockingBuildings(BasicBuildingInfo blockingBuilding)
	{
		if (!blockingBuildings.Contains(blockingBuilding))
		{
			blockingBuildings.Add(blockingBuilding);
		}
		BlockingBuildingUtils.SetupMyBlockingBuild(blockingBuildings, blockingBuilding);
	}
	#endregion

	#region Input
	/// <summary>
	/// Called every frame while the town is loaded; a consumer sets wasInputConsumed so that
	/// nothing after it takes the same input.
	/// </summary>
	public virtual void ProcessInput(ref bool wasInputConsumed)
	{
	}
	#endregion

	#region Grid
	public float ConvertTilesToWorldUnits(float tiles)
	{
		return tiles * LevelAttributes.gridAttributtes.tileSize;
	}

	/// <summary>
	/// Rounded to the nearest whole tile.
	/// </summary>
	public int ConvertWorldUnitsToTiles(float worldUnits)
	{
		return Mathf.RoundToInt(worldUnits / LevelAttributes.gridAttributtes.tileSize);
	}
	#endregion
}
