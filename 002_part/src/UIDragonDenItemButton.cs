/*
 * Card for one dragon in the dragon den list. It switches between an info panel and a buttons
 * panel, and between deselected, selected and healing looks. The state is cached in
 * dragonButtonState; Update compares it with the live healing check and calls RefreshState when
 * they differ, which recomputes the state, redraws the card and returns to the info panel.
 * Level-up, evolve and sacrifice presses are passed to delegates set by the list, and the
 * sacrifice button moves when both upgrade buttons are hidden. Finishing healing early asks for
 * confirmation and validates the player's funds, then calls the skip callback and spends the skip
 * cost.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIDragonDenItemButton : UIDragonItemBaseCard
{
    /// <summary>
    /// Panel indices that are passed to manager.BringIn and compared with its current panel.
    /// </summary>
    private const int DRAGON_PANEL_INFO = 0;
    private const int BUTTONS_PANEL = 1;

    /// <summary>
    /// Called from SetUpListContainer with the dragon's subtype, its family and the container that
    /// holds this card.
    /// </summary>
    public Action<DragonSubtype, DragonFamily, UIListItemContainer> SetUpDelegate { get; set; } 

    private Action<IDragonLoadingData> selectedDelegate;
    private Action<IDragonLoadingData> levelUpPressedDelegate;
    private Action<IDragonLoadingData> sacrificePressedDelegate;
    private Action<IDragonLoadingData> evolvePressedDelegate;
    private Action openShop;
    private Action closeShop;
    private Action<string> skipTimeHealing;
    private DragonButtonState dragonButtonState;

    /// <summary>
    /// Reads the cached state, while IsHealing asks the stats provider on each read. Update uses
    /// the gap between the two to detect healing starting or ending.
    /// </summary>
    private bool IsShowingProgress { get { return dragonButtonState == DragonButtonState.Healing; } }
    private bool IsHealing { get { return dragonStats.IsHealing(DragonLoadingData); } }

    [SerializeField]
    private UIPanelManager manager;

    [SerializeField]
    private List<UIPanel> panels;

    [SerializeField]
    private UILabel dragonTypeLabel;

    [SerializeField]
    private UIDragonDenActionButtons dragonDenActionButtons;

    [SerializeField]
    private UIButtonForScroolList dragonDenButtonLevelUp;
    [SerializeField]
    private UIButtonForScroolList dragonDenButtonEvolve;
    [SerializeField]
    private UIButtonForScroolList dragonDenButtonSacrifice;
    [SerializeField]
    private DragonUIButtonFinishNow dragonDenButtonFinishHealing;

    [SerializeField]
    private UITimeProgressBar timeProgressBarHealing;
    
    /// <summary>
    /// Position for the sacrifice button when neither level-up nor evolve is shown.
    /// </summary>
    [SerializeField]
    private Vector3 lowerButtontPositionOne;
    /// <summary>
    /// The sacrifice button's position captured in Awake; it is used to put the button back.
    /// </summary>
    private Vector3 lowerButtontInitialPosition;

    [SerializeField]
    private UIDragonDenItemPanelManager panelStateManager = new UIDragonDenItemPanelManager();
    private DragonStatsDataProvider dragonStats;
    
    protected override void Awake()
    {
        base.Awake();
        dragonStats = new DragonStatsDataProvider(MyKingdomManagerBase.Instance.DragonDatasForTransactions);
        dragonDenActionButtons.SelectButtonPressed += OnSelectDragonButton;
        dragonDenButtonLevelUp.Pressed += OnLevelUpButtonPressed;
        dragonDenButtonSacrifice.Pressed += OnSacrificeButtonPressed;
        dragonDenButtonFinishHealing.Pressed += OnFinishHealButtonPressed;
        dragonDenButtonEvolve.Pressed += OnEvolveButtonPressed;
        lowerButtontInitialPosition = dragonDenButtonSacrifice.transform.localPosition;
    }
    
    public void SetUpListContainer(UIListItemContainer itemListContainer)
    {
        if (SetUpDelegate != null)
            SetUpDelegate(DragonLoadingData.Subtype, DragonLoadingData.Family, itemListContainer);
    }

    public override void SetUp(IDataItem dragonData)
    {
        base.SetUp(dragonData);
        SetupTypeLabel();
    }

    private void SetupTypeLabel()
    {
        var currentType = DragonLoadingData.CurrentType;
        // The type is cast to int to pick a color from the air troop color table.
        dragonTypeLabel.SetColor(ColorSettings.Instance.GetAirTroopColor((int)currentType));
        dragonTypeLabel.Text = DragonHelpers.GetLocalizedDragonType(currentType);
    }

    public void RefreshState()
    {
        // The state is updated first, because SetUp and SetupPortrait read IsShowingProgress.
        UpdateState();
        SetUp();
        // BringIn is called only on an active card; an inactive card is redrawn but keeps its
        // current panel.
        if (gameObject.activeInHierarchy)
            manager.BringIn(DRAGON_PANEL_INFO);
    }
    
    private void UpdateState()
    {
        // Healing takes precedence over raid selection: a healing dragon that is selected for a
        // raid shows the healing panel.
        if (IsHealing)
            dragonButtonState = DragonButtonState.Healing;
        else
            dragonButtonState = DragonLoadingData.IsSelectedForRaid ? DragonButtonState.Selected : DragonButtonState.Deselected;
        
        panelStateManager.SetPanelState(dragonButtonState);
    }

    private void SetUp()
    {
        SetUpHealing();
        // The type label is hidden while healing progress is shown.
        dragonTypeLabel.Hide(IsShowingProgress);
        SetupPortrait();
        RefreshLevelUpEvolveButtons();
    }

    private void SetUpHealing()
    {
        // Only a visible card in the healing state sets up its progress bar. If the healing time
        // gate is missing, both controls stay as they were.
        if (IsVisible && IsShowingProgress)
        {
            var healing = DragonLoadingData.GetTimeGate(TimeGateType.DragonHealing);
            if (healing != null)
            {
                timeProgressBarHealing.SetUp(healing);
                dragonDenButtonFinishHealing.Setup(healing.CurrentSkipCost);
            }
        }
    }
    
    protected override void SetupPortrait()
    {
        // The portrait is disabled while healing progress is shown.
        dragonPortrait.IsEnabled = !IsShowingProgress;
        base.SetupPortrait();
    }

    private void Update()
    {
        // Runs every frame, but a refresh happens only on a frame where the live healing state and
        // the cached one disagree; after the refresh they match again.
        if (IsHealing != IsShowingProgress)
            RefreshState();
    }

    private void OnEvolveButtonPressed(IPressable obj)
    {
        if (evolvePressedDelegate != null)
            evolvePressedDelegate(DragonLoadingData);
    }

    private void OnFinishHealButtonPressed(IPressable obj)
    {
        var popupdata = CommonMessages.SceneInstance.HealFinishNowConfirmation;
        var replacement = new[] { DragonHelpers.GetLocalizedDragonName(DragonLoadingData.Subtype, DragonLoadingData.Family), UITools.GetReadableNumber(DragonLoadingData.GetTimeGate(TimeGateType.DragonHealing).CurrentSkipCost.amount) };
        // Overwrites the accept callback on the shared popup data.
        popupdata.acceptButton.pressCallback = () => OnFinishHealConfirmed();
        Locator.PopUp.Show(popupdata, null, replacement);
    }

    private void OnFinishHealConfirmed()
    {
        var validations = new DragonDenValidations();
        // Fetched again at confirm time, since healing may have ended while the popup was open.
        // With no time gate, nothing happens.
        var timeGate = DragonLoadingData.GetTimeGate(TimeGateType.DragonHealing);
        if (timeGate == null)
            return;
        var skipCost = timeGate.CurrentSkipCost.amount;
        var gold = TownManager.Instance.MyTownResources.GetAmount(timeGate.CurrentSkipCost.resourceType);
        // The validator receives the shop callbacks along with the amount held and the skip cost.
        var availability = validations.ValidateSkipTimegateHealing(IsHealing, gold, skipCost, openShop, closeShop);
        if (availability == Availability.Available)
        {
            if (skipTimeHealing != null)
            {
                skipTimeHealing(DragonLoadingData.Id);
                // The cost is spent only after the skip callback has been called, and not at all
                // when no callback is set.
                SpendResource(timeGate.CurrentSkipCost.resourceType, skipCost);
            }
        }
    }

    private void SpendResource(int resourceType, int amount)
    {
        MyTownManager.Instance.ResourceContainers.Spend(resourceType, amount);
    }

    private void OnSacrificeButtonPressed(IPressable obj)
    {
        if (sacrificePressedDelegate != null)
            sacrificePressedDelegate(DragonLoadingData);
    }

    public void SetEvolveDelegate(Action<IDragonLoadingData> evolvePressedDelegate)
    {
        this.evolvePressedDelegate = evolvePressedDelegate;
    }

    private void OnLevelUpButtonPressed(IPressable obj)
    {
        if (levelUpPressedDelegate != null)
            levelUpPressedDelegate(DragonLoadingData);
    }

    protected override void OnDestroy()
    {
        dragonDenActionButtons.SelectButtonPressed -= OnSelectDragonButton;
        base.OnDestroy();
    }

    private void OnSelectDragonButton()
    {
        if (selectedDelegate != null)
            selectedDelegate(DragonLoadingData);     
        // Refreshes even when no callback is set, so the card's look follows the dragon's raid
        // selection.
        RefreshState();
    }

    public void EnableSacrificeButton(bool isEnabled)
    {
        dragonDenActionButtons.ChangeSacrificeButtonAvailability(isEnabled);
    }

    public void EnableSelectButton(bool isEnabled)
    {
        dragonDenActionButtons.ChangeSelectButtonAvailability(isEnabled);
    }

    protected override void OnCardPressed(IPressable Button)
    {
        // A hidden card ignores presses.
        if (!IsVisible)
            return;
        // The first press opens the buttons panel. A press while that panel is open, or any press
        // during healing, refreshes the card, which brings back the info panel.
        if (manager.CurrentPanel.index != BUTTONS_PANEL && !IsShowingProgress)
            manager.BringIn(BUTTONS_PANEL);
        else
            RefreshState();
    }

    /// <summary>
    /// Called from the base SetSelected. It is skipped while the buttons panel is open, so a
    /// selection change does not close that panel.
    /// </summary>
    protected override void RefreshSelectionState()
    {
        if (manager.CurrentPanel != null && manager.CurrentPanel.index != BUTTONS_PANEL)
            RefreshState();
    }

    public void RefreshLevelUpEvolveButtons()
    {
        var dragonDataCollectionContainer = MyKingdomManagerBase.Instance.DragonDatasForTransactions;
        // The level count of the dragon's current type, i.e. the last level it can reach before
        // evolving.
        var maxLevel = dragonDataCollectionContainer.GetLevelCount(DragonLoadingData.Subtype,
            DragonLoadingData.CurrentType, DragonLoadingData.BaseType);
        // Below the last level, only level-up shows; at the last level, RefreshButtonsOnMaxLevel
        // decides which buttons show.
        if (DragonLoadingData.Level >= maxLevel)
        {
            RefreshButtonsOnMaxLevel();
        }
        else
        {
            dragonDenButtonLevelUp.Hide(false);
            dragonDenButtonEvolve.Hide(true);
            dragonDenButtonSacrifice.transform.localPosition = lowerButtontInitialPosition;
        }
    }

    private void RefreshButtonsOnMaxLevel()
    {
        // At the highest type, neither upgrade button shows and sacrifice moves to the alternate
        // position. Otherwise, evolve replaces level-up and sacrifice stays at its initial
        // position.
        if (DragonTypeUtils.IsMaxType(DragonLoadingData.CurrentType))
        {
            dragonDenButtonSacrifice.transform.localPosition = lowerButtontPositionOne;
            dragonDenButtonLevelUp.Hide(true);
            dragonDenButtonEvolve.Hide(true);
        }
        else
        {
            dragonDenButtonSacrifice.transform.localPosition = lowerButtontInitialPosition;
            dragonDenButtonLevelUp.Hide(true);
            dragonDenButtonEvolve.Hide(false);
        }
    }

    public override void SetSelected(bool selected)
    {
        base.SetSelected(selected);
        // A selected card has its select button disabled.
        EnableSelectButton(!selected);
    }

    public void SetSelectedDelegate(Action<IDragonLoadingData> selectedDelegate)
    {
        this.selectedDelegate = selectedDelegate;
    }

    public void SetShopDelegate(Action onOpenShop, Action onCloseShop)
    {
        openShop = onOpenShop;
        closeShop = onCloseShop;
    }
    
    public void SetSkipTimeHealingDelegate(Action<string> onSkipTimeHealing)
    {
        skipTimeHealing = onSkipTimeHealing;
    }

    public void SetSacrificeDelegate(Action<IDragonLoadingData> sacrificePressedDelegate)
    {
        this.sacrificePressedDelegate = sacrificePressedDelegate;
    }

    public void SetLevelUpDelegate(Action<IDragonLoadingData> levelUpPressedDelegate)
    {
        this.levelUpPressedDelegate = levelUpPressedDelegate;
    }

    /// <summary>
    /// Clears the callbacks declared in this class.
    /// </summary>
    public override void UnsetDelegates()
    {
        selectedDelegate = null;
        sacrificePressedDelegate = null;
        levelUpPressedDelegate = null;
        evolvePressedDelegate = null;
        skipTimeHealing = null;
        openShop = null;
        closeShop = null;
    }
}
