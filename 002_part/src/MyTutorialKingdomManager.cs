using UnityEngine;

/// <summary>
/// The player's kingdom in the tutorial's kingdom scenes. Its layout is the one placed in the
/// scene and its resources, troops and dragons are those the tutorial has kept so far (at first,
/// the tutorial's initial dragon). The steps of the tutorial may limit which buildings the player
/// can select, set its resources, and select a building by code; the camera gets the blocks of
/// the settings. Going to raid leads to the tutorial's raid.
/// </summary>
public class MyTutorialKingdomManager : MyKingdomManagerBase
{
    #region Static members
    /// <summary>
    /// Null whenever the current TownManager is not a MyTutorialKingdomManager.
    /// </summary>
    public static new MyTutorialKingdomManager Instance
    {
        get { return TownManager.Instance as MyTutorialKingdomManager; }
    }
    #endregion

    #region Members
    [SerializeField]
    private MyKingdomEditionHelper townEditionHelper;
    [SerializeField]
    private TutorialKingdomSettings settings = new TutorialKingdomSettings();

    private BuildingSubtype selectableBuildingsSubtype = BuildingSubtype.Invalid;
    #endregion

    #region Properties
    public override TownEditionHelper TownEditionHelper
    {
        get { return townEditionHelper; }
    }

    /// <summary>
    /// While it is not Invalid, only buildings of this subtype can be selected.
    /// </summary>
    public BuildingSubtype SelectableBuildingsSubtype
    {
        get { return selectableBuildingsSubtype; }
        set { selectableBuildingsSubtype = value; }
    }
    #endregion

    #region Unity Events
    /// <summary>
    /// The camera controller is looked for, as its own Awake may not have run yet.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        TutorialMyKingdomCameraBehavioursController cameraController = FindObjectOfType<TutorialMyKingdomCameraBehavioursController>();
        if (cameraController != null)
        {
            cameraController.SetSettings(settings);
        }
    }
    #endregion

    #region Loading
    protected override PreTownLoadOperations InstantiatePreLoadOperationsObject()
    {
        return new TutorialPreLoadOperation();
    }

    protected override void SetAudioSource()
    {
        MainConfig.Instance.SetMusicAudioSource(audio);
    }

    /// <summary>
    /// A kingdom the tutorial has given no dragon yet gets the tutorial's initial dragon, selected
    /// for raids, so that the player can go raiding from it.
    /// </summary>
    protected override void OnPreloadOperationsDone()
    {
        MovingObstacles = TutorialInformation.Instance.MovingObstacles;
        if (DragonInstanceDescriptions.Datas.Count == 0)
        {
            TutorialInformation tutorial = TutorialInformation.Instance;
            string dragonId = DragonInstanceDescriptions.AddNewDragon(tutorial.InitialDragonSubType, tutorial.InitialDragonType, tutorial.InitialDragonFamily);
            DragonInstanceDescriptions.GetLoadingData(dragonId).IsSelectedForRaid = true;
        }
        base.OnPreloadOperationsDone();
    }
    #endregion

    #region Selection
    /// <summary>
    /// While the selectable buildings are limited, a tap can only select one of them.
    /// </summary>
    public override void ProcessInput(ref bool wasInputConsumed)
    {
        if (selectableBuildingsSubtype == BuildingSubtype.Invalid)
        {
            base.ProcessInput(ref wasInputConsumed);
            return;
        }

        Vector3 tapPosition;
        if (!wasInputConsumed && BuilderInputManager.Instance.ReleasedGameplayTapThisFrame(out tapPosition))
        {
            TrySelectBuilding(tapPosition);
            wasInputConsumed = true;
        }
    }

    /// <summary>
    /// Selects the building under the point of the screen, when it may be selected.
    /// </summary>
    public void TrySelectBuilding(Vector3 screenPoint)
    {
        RaycastHit hit;
        if (!CameraManager.SphereCastFromScreenPoint(screenPoint, out hit))
        {
            return;
        }

        PlaceableBuildingBase building = hit.collider.GetComponentInParent<PlaceableBuildingBase>();
        if (building != null && (selectableBuildingsSubtype == BuildingSubtype.Invalid || building.Subtype == (int)selectableBuildingsSubtype))
        {
            TownEditionHelper.SelectElement(building);
        }
    }
    #endregion

    #region Resources
    /// <summary>
    /// The kingdom holds that amount of the resource, whatever it held before.
    /// </summary>
    public void SetResource(ResourceAmount resource)
    {
        ResourceContainers.SetAmount(resource.resourceType, resource.amount);
    }
    #endregion

    #region Scenes
    /// <summary>
    /// The tutorial's raid, with the dragons selected for raids and the troops of the kingdom,
    /// which is kept for the way back.
    /// </summary>
    public override void TryToLoadEnemyTown()
    {
        TownEditionHelper.ClearSelectedElement();
        Locator.TutorialDataManager.SaveData();

        DragonLoadingDataForRaid dataForRaid = new DragonLoadingDataForRaid();
        dataForRaid.dragons = DragonInstanceDescriptions.GetLoadingDatasForRaid(DragonDatasForTransactions);
        dataForRaid.troops = TroopInstanceDescriptions;
        DragonLevelLoader.Instance.LoadRaidTutorialScene(dataForRaid);
    }
    #endregion
}
