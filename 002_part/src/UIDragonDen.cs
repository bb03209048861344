/*
 * The dragon den panel lists the kingdom's dragons next to a bar of dragons picked for raids.
 * Becoming visible rebuilds both lists, and selecting or unselecting a dragon updates the raid
 * selection on the kingdom manager before the base popup reacts. Row buttons open the info,
 * level-up or evolution windows, skip healing time and sacrifice a dragon, which grants essences
 * that are shown in a popup and stored in town resource containers. The shop hides the panel while
 * it is open and shows it again on close.
 */
using UnityEngine;
/// <summary>
/// Panel that shows the dragons in your kingdom.
/// </summary>
public class UIDragonDen : UIDragonSelectionPopup<UIDragonDenItemButton>
{
    public const string ASSET_NAME = "UIDragonDen";

    [SerializeField] private UIActiveDragonsBar activeDragonsBar;
    [SerializeField] private UIDragonDenButtonsList dragonDenButtonsList;
    [SerializeField] private UIEssenceReceivedPopup essencePopupPrefab;
    [SerializeField] private Vector3 essencePopupPosition;

    private UIEssenceReceivedPopup essencePopup;

    private const string ESSENCE_POPUP_TITLE_KEY = "ESSENCE_POPUP_TITLE";

    protected override UIActiveDragonsBar ActiveDragonsBar
    {
        get { return activeDragonsBar; }
    }

    protected override UIDragonButtonsList<UIDragonDenItemButton> AvailableDragonsList
    {
        get { return dragonDenButtonsList; }
    }

    private UIDragonEvolutionWindow EvolutionWindow
    {
        get { return Locator.UIForMyTown.ServiceLocator.GetService<UIDragonEvolutionWindow>(); }
    }

    /// <summary>
    /// Refreshes only when shown, so data that changed while the panel was hidden appears the next
    /// time it opens.
    /// </summary>
    public override bool IsVisible
    {
        get { return base.IsVisible; }

        set
        {
            base.IsVisible = value;
            if (value)
            {
                RefreshAvailableDragons();
                RefreshSelectedDragons();
            }
        }
    }

    private void RefreshAvailableDragons()
    {
        dragonDenButtonsList.Setup(MyKingdomManagerBase.Instance.DragonInstanceDescriptions.Datas);
    }

    protected override void Awake()
    {
        // The essence popup is created before base.Awake, so it already exists for anything the
        // base class sets up there.
        essencePopup = Instantiate(essencePopupPrefab) as UIEssenceReceivedPopup;
        essencePopup.transform.parent = transform;
        essencePopup.transform.localPosition = essencePopupPosition;
        base.Awake();
    }

    protected override void SetDelegates()
    {
        base.SetDelegates();
        SetButtonsListDelegates();
    }

    private void SetButtonsListDelegates()
    {
        dragonDenButtonsList.SetDragonSelectedDelegate(OnDragonSelected);
        dragonDenButtonsList.SetInfoPressedDelegate(OnInfoPressed);
        dragonDenButtonsList.SetSacrificePressedDelegate(OnDragonSacrificed);
        dragonDenButtonsList.SetShopDelegate(OnShopOpen, OnShopClose);
        dragonDenButtonsList.SetSkipTimeHealingDelegate(OnSkipTimeHealing);
        dragonDenButtonsList.SetLevelUpPressedDelegate(OnLevelUpPressed);
        dragonDenButtonsList.SetEvolvePressedDelegate(OnEvolvePressed);
    }

    protected override void OnDragonSelected(IDragonLoadingData dragonData)
    {
        // The kingdom manager is asked first, so the base selection handling runs after the raid
        // selection has been attempted.
        MyKingdomManagerBase.Instance.TrySelectDragonForRaid(dragonData.Id);
        base.OnDragonSelected(dragonData);
    }

    protected override void OnActiveDragonUnselected(IDragonLoadingData dragonData)
    {
        MyKingdomManagerBase.Instance.DeselectDragonForRaid(dragonData.Id);
        base.OnActiveDragonUnselected(dragonData);
        // Clears the selected look on this dragon's den row, since the bar no longer holds it.
        dragonDenButtonsList.RefreshControlsSelectedState(dragonData, false);
    }

    private void OnInfoPressed(IDragonLoadingData dragonData)
    {
        ShowInfoWindow(dragonData);
        UIDragonInfo.SetupForInformation(dragonData);
    }

    private void OnLevelUpPressed(IDragonLoadingData dragonData)
    {
        // The closure keeps the dragon so that its row's level display is refreshed when the
        // level-up window closes.
        System.Action btnCallback = () => OnInfoLevelUpWindowClosed(dragonData);
        ShowInfoWindow(dragonData);
        UIDragonInfo.SetupForLevelUp(dragonData, btnCallback);
    }

    /// <summary>
    /// Show dragon info window.
    /// </summary>
    private void ShowInfoWindow(IDragonLoadingData dragonData)
    {
        // Callers fill in the window's content right after showing it.
        UIDragonInfo.IsVisible = true;
    }

    private void OnEvolvePressed(IDragonLoadingData dragonData)
    {
        EvolutionWindow.IsVisible = true;
        EvolutionWindow.Setup(dragonData);
    }

    private void OnInfoLevelUpWindowClosed(IDragonLoadingData dragonData)
    {
        dragonDenButtonsList.RefreshControlsLevelState(dragonData);
    }

    private void OnDragonSacrificed(IDragonLoadingData dragonData)
    {
        int essencesGranted;
        string level;
        // The manager handles the sacrifice and reports the granted essences; both lists are
        // rebuilt before the popup shows the amount and the amount is stored.
        MyKingdomManagerBase.Instance.OnSacrificedDragon(dragonData, out essencesGranted, out level);
        RefreshSelectedDragons();
        RefreshAvailableDragons();
        ShowEssencePopup(essencesGranted);
        StoreEssence(essencesGranted);
    }

    private void OnShopOpen()
    {
        // Hiding through IsVisible skips the refresh; OnShopClose shows the panel again, which
        // rebuilds both lists.
        IsVisible = false;
    }

    private void OnShopClose()
    {
        IsVisible = true;
    }

    private void OnSkipTimeHealing(string id)
    {
        MyKingdomManagerBase.Instance.SkipDragonHealingTimegate(id);
    }

    private void StoreEssence(int amount)
    {
        int stored;
        MyTownManager.Instance.ResourceContainers.Store((int)ResourceType.DragonEssence, amount, out stored);        
    }

    private void ShowEssencePopup(int essenceGranted)
    {
        essencePopup.Setup(essenceGranted);
        essencePopup.IsVisible = true;       
    }
}
