/*
 * Scene component that owns the attack bar. Initialize pads the dragon and troop lists, builds the
 * HudAttackUnitsBar model through the factory and then loads the resulting views into the scroll
 * list. The kingdom manager can be injected through _kingdomManager and otherwise comes from
 * EnemyKingdomManager.Instance. The bar hides itself when the battle ends.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(EZScreenPlacement))]
[RequireComponent(typeof(UIScreenSizeHelper))]
public class UIHudAttackUnitsBar : MonoBehaviour
{
    #region To Initialize ---------------------------------------------------------------------

    [SerializeField] HudAttackUnitFactory unitsFactory;

	[SerializeField] UIScrollList scrollList;

	public const int MIN_DRAGON_BTNS = 3;
	#endregion	
	public const int MIN_TROOP_BTNS = 9;

	#region Private
	HudAttackUnitsBar bar;

	#endregion

	#region Public Properties
	public bool IsVisible
	{
		get{return gameObject.activeSelf;}
		set{gameObject.SetActive(value);}
	}

	public int NumberOfDragonUnits
	{
		get{return bar.DragonViews.Count;}
	}

	public int NumberOfTroopUnits
	{
		get { return bar.TroopViews.Count; }
	}

	/// <summary>
	/// Falls back to the global manager on first access.
	/// </summary>
	public IEnemyKingdomManagerForUI _kingdomManager;
	IEnemyKingdomManagerForUI KingdomManager
	{
		get
		{
			if(_kingdomManager== null)
				_kingdomManager= EnemyKingdomManager.Instance;
			return _kingdomManager;
		}
	}

	public SpawnableUnitInfo Selected
	{
		get
		{
			return bar.SelectedUnit.SpawneableInfo;
		}
	}

	public static UIHudAttackUnitsBar Instance { get; private set; }


	#endregion


	#region MonoBehaviour

	/// <summary>
	/// The first instance to wake becomes Instance, and OnDestroy clears it only if it is still
	/// this object.
	/// </summary>
	void Awake()
	{
		if (Instance == null) Instance = this;

		AssertScrollListExistance();
	}

	void Start()
	{
		ResizeScrollList();
		if(KingdomManager != null)
		{
			KingdomManager.BattleFinished += OnFinishBattle;
		}
	}

	void OnDestroy()
	{
		if (Instance == this) Instance = null;
		if(KingdomManager != null)
		{
			KingdomManager.BattleFinished -= OnFinishBattle;
		}
	}
	#endregion

	#region Public Methods

	/// <summary>
	/// The padding methods add to the caller's lists in place. Troops are padded only when at least
	/// one exists, and the factory is parented to this transform before the bar creates any views.
	/// </summary>
	public void Initialize(List<SpawnableUnitInfo> dragons, List<SpawnableUnitInfo> troops)
	{
		if(troops.Count > 0)
		{
			AssertTroopListSize (troops);
		}
		AssertDragonListSize (dragons);
		unitsFactory = unitsFactory ?? new HudAttackUnitFactory ();
		unitsFactory.SetUpParent(transform);
		bar = new HudAttackUnitsBar(unitsFactory, KingdomManager, dragons, troops);	
		InitializeScrollList(bar.DragonViews, bar.TroopViews);
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// OnUnitAddedToList runs only after PositionItems, so views receive it once the list has laid
	/// them out; dragon items come before troop items.
	/// </summary>
	void InitializeScrollList (List<IHudAttackUnitView> dragonViews, List<IHudAttackUnitView> troopViews)
	{
		ResizeScrollList();

		List<GameObject> items = new List<GameObject>();

		foreach (IHudAttackUnitView view in dragonViews)
		{
			if (view != null) items.Add(view.ScrollItemContainer.gameObject);
		}

        foreach (IHudAttackUnitView view in troopViews)
		{
			if (view != null) items.Add(view.ScrollItemContainer.gameObject);
		}

		scrollList.sceneItems = items.ToArray();
		scrollList.PositionItems();

		foreach (IHudAttackUnitView view in dragonViews)
		{
			if (view != null) view.OnUnitAddedToList();
		}

		foreach (IHudAttackUnitView view in troopViews)
		{
			if (view != null) view.OnUnitAddedToList();
		}
	}

	#endregion

	#region Helpers ---------------------------------------------------------------------
	/// <summary>
	/// Pads to MIN_DRAGON_BTNS entries. With 1 dragon, i=2 and i=3 each exceed the count and add
	/// one placeholder, giving 3; an empty list also ends at 3.
	/// </summary>
	void AssertDragonListSize (List<SpawnableUnitInfo> dragons)
	{
		for (int i = 0; i <= MIN_DRAGON_BTNS; i++)
		{
			if (i > dragons.Count) dragons.Add(CreateEmptySpawnableInfo(-1));
		}
	}

	/// <summary>
	/// Same padding for troops, to MIN_TROOP_BTNS entries.
	/// </summary>
	void AssertTroopListSize (List<SpawnableUnitInfo> troops)
	{
		for (int i = 0; i <= MIN_TROOP_BTNS; i++)
		{
			if (i > troops.Count) troops.Add(CreateEmptySpawnableInfo(-1));
		}
	}

	SpawnableUnitInfo CreateEmptySpawnableInfo(int invalidSubtypeAsInt)
	{
		SpawnableUnitInfo result = new SpawnableUnitInfo(null, 0, false, null, true);
		return result;
	}

	void AssertScrollListExistance ()
	{
		if (scrollList == null)
		{
			GameObject go = new GameObject("scrollList");
			scrollList = go.AddComponent<UIScrollList>();
			go.transform.parent = transform;
		}
	}

	/// <summary>
	/// Matches the viewable width to the screen width and keeps the height; it does nothing unless
	/// the locator holds a UIForEnemyTown.
	/// </summary>
	void ResizeScrollList ()
	{
		UIForEnemyTown UIForEnemyTown = Locator.UIForEnemyTown as UIForEnemyTown;

		if (UIForEnemyTown)
		{
			scrollList.viewableArea = new Vector2(UIForEnemyTown.ScreenSize.x, scrollList.viewableArea.y);
			scrollList.UpdateCamera();
		}
	}

	/// <summary>
	/// Hides the bar whether or not a chest was earned.
	/// </summary>
	void OnFinishBattle (bool hasAChest)
	{
		IsVisible = false;
	}
	#endregion
}
