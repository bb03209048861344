/*
 * Breeding pop-up with three containers (principal window, dragon selection, odds improvement);
 * ShowContainer activates one of them and shows the back button outside the principal one.
 * Selection callbacks fill the two breeding-data slots, and Refresh reads the selected breeding
 * tunnel and recomputes cost, best-possible type and essence tooltip. Pressing breed checks for a
 * free nest and validates with DragonBreeder; on a cooldown it offers a skip pop-up that spends
 * the total skip cost and retries. The breeder's BreedingEnabled event then breeds either a preset
 * egg type or with the chosen essences, and EggBred plays the tunnel effect before showing the
 * new-egg message.
 */
using UnityEngine;

[AddComponentMenu("MOTD UI/Dragon Breeding")]
public class UIDragonBreeding : UIPopUpBase
{
    public const string ASSET_NAME = "UIDragonBreeding";

    private const string NO_DRAGON_NEST_AVAILABLE = "DRAGON_BREED_NESTS_UPGRADING_MSG";
    private const string SKIP_COOLDOWN_TITLE_KEY = "DRAGON_BREED_COOLDOWN_POPUP_TITLE";
    private const string SKIP_COOLDOWN_DESC_KEY = "DRAGON_BREED_COOLDOWN_POPUP_MSG";

    [SerializeField] private UIButtonBase backButton;
    [SerializeField] private UIBreedingTunnelPrincipalWindow principalState;
    [SerializeField] private UISelectDragonToBreed selectDragonState;
    [SerializeField] private UIDragonBreedingBetterOdds improveOddsState;

    /// <summary>
    /// Used only when breedType is OnlyOne; both values are set through SetBreedType.
    /// </summary>
    private DragonType eggTypeForBreed = DragonType.Invalid;

    private BreedType breedType;
    /// <summary>
    /// Essences chosen in the odds container; reset to 0 each time the pop-up is shown.
    /// </summary>
    private int amountOfResourceToBetterOdds = 0;

    private DragonBreeder dragonBreeder;
    /// <summary>
    /// Re-read from the selected element on every Refresh; BreedCost and EggBred dereference it, so
    /// they need a breeding tunnel to be selected.
    /// </summary>
    private PlaceableBreedingTunnel breedingTunnel;

    private DragonUIForMyKingdomBase UI
    {
        get { return Locator.UIForMyTown as DragonUIForMyKingdomBase; }
    }

    public override bool AlwaysOpen
    {
        // The pop-up counts as always open while any sub-container is shown, meaning whenever the
        // back button is active.
        get { return backButton.gameObject.activeSelf; }
    }

    public DragonBreedingItemData Dragon1BreedingData { get; set; }
    public DragonBreedingItemData Dragon2BreedingData { get; set; }

    public DragonSubtype SelectedDragon1
    {
        get { return Dragon1BreedingData != null ? Dragon1BreedingData.subtype : DragonSubtype.Invalid; }
    }

    public DragonSubtype SelectedDragon2
    {
        get { return Dragon2BreedingData != null ? Dragon2BreedingData.subtype : DragonSubtype.Invalid; }
    }

    private bool BreedButtonShouldBeEnabled
    {
        get
        {
            // Only checks that both slots are filled; nothing here compares the two dragons.
            bool isBreedButtonEnabled = Dragon1BreedingData != null && Dragon2BreedingData != null;
            return isBreedButtonEnabled;
        }
    }

    public int BetterOddsResourceAmount
    {
        get
        {
            // The player's current stock of the odds resource, not the amount chosen for this
            // breed.
            var betterOddsResourceType = (int) DragonSharedConstants.GetResourceTypeForIncreaseOddsOfGettingBetterEggs();
            return TownManager.Instance.MyTownResources.GetAmount(betterOddsResourceType);
        }
    }

    private ResourceAmount BreedCost
    {
        get
        {
            // The amount stays 0 until both dragons are selected, because GetBreedCost returns 0
            // otherwise.
            return new ResourceAmount
            {
                resourceType = (int) breedingTunnel.BreedingCostResourceType,
                amount = GetBreedCost()
            };
        }
    }

    public override bool IsVisible
    {
        get { return base.IsVisible; }
        set
        {
            // Showing resets to the principal container with no dragons and zero essences before
            // refreshing, so nothing carries over between openings.
            if (value)
            {
                ClearData();
                Refresh();
            }
            base.IsVisible = value;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        InitializeDragonBreeder();
        backButton.Pressed += OnBackButtonPressed;
        SetupDelegatesForPrincipalContainer();
        SetupDelegatesForExtraContainers();
        // Passing false through this setter skips the reset and Refresh, so Awake touches no
        // tunnel data.
        IsVisible = false;
    }

    private void SetupDelegatesForPrincipalContainer()
    {
        if (principalState)
        {
            principalState.SelectDragonButtonPressed += OnSelectButtonPressed;
            principalState.ImproveOddsButtonPressed += ShowBetterOddsMessage;
            principalState.BreedButtonPressed += OnBreedButtonPressed;
        }
    }

    private void SetupDelegatesForExtraContainers()
    {
        if (selectDragonState != null)
        {
            selectDragonState.DragonSelected += OnDragonSelected;
        }

        if (improveOddsState != null)
        {
            improveOddsState.UsedEssences += OnUsedEssences;
            improveOddsState.MoreOrLessButtonPressed += OnMoreOrLessButtonPressed;
        }
    }

    private void OnMoreOrLessButtonPressed()
    {
        // Raised from the odds container, so only that container's preview is refreshed.
        RefreshBestPossible(false);
    }

    private void OnBackButtonPressed(IPressable obj)
    {
        ShowContainer(UIBreedingContainer.Principal);
    }

    private void ClearData()
    {
        amountOfResourceToBetterOdds = 0;
        ClearContainersData();
        ClearBreedingData();
        ShowContainer(UIBreedingContainer.Principal);
    }

    private void ClearContainersData()
    {
        selectDragonState.ClearSelectedDragons();
        principalState.ClearData();
        improveOddsState.ClearData();
    }
    
    private void ClearBreedingData()
    {
        if (Dragon1BreedingData != null)
        {
            Dragon1BreedingData = null;
        }

        if (Dragon2BreedingData != null)
        {
            Dragon2BreedingData = null;
        }
    }

    private void OnSelectButtonPressed(bool isForFirstDragon)
    {
        selectDragonState.Show(isForFirstDragon, this);
    }

    public void ShowContainer(UIBreedingContainer newContainer)
    {
        // One container is active for each value matched here, and the back button appears for any
        // non-principal value.
        principalState.gameObject.SetActive(newContainer == UIBreedingContainer.Principal);
        selectDragonState.gameObject.SetActive(newContainer == UIBreedingContainer.SelectDragon);
        improveOddsState.gameObject.SetActive(newContainer == UIBreedingContainer.ImproveOdds);
        backButton.gameObject.SetActive( newContainer != UIBreedingContainer.Principal);
    }

    private void OnDragonSelected(bool isForFirstDragon, DragonBreedingItemData dragonData)
    {
        if (isForFirstDragon)
        {
            Dragon1BreedingData = dragonData;
        }
        else
        {
            Dragon2BreedingData = dragonData;
        }

        // Refresh runs before the principal window is updated, so the cost and best-possible type
        // already reflect the new pair.
        Refresh();
        
        principalState.SelectDragon(isForFirstDragon, dragonData);
        principalState.RefreshEssencesTooltip(BetterOddsResourceAmount, amountOfResourceToBetterOdds, BreedButtonShouldBeEnabled);
    }

    private void InitializeDragonBreeder()
    {
        dragonBreeder = new DragonBreeder();
        dragonBreeder.EggBred += EggBred;
        dragonBreeder.BreedingEnabled += BreedingEnabled;
    }

    protected override void OnDestroy()
    {
        dragonBreeder.EggBred -= EggBred;
        dragonBreeder.BreedingEnabled -= BreedingEnabled;
        
        base.OnDestroy();
    }

    private void Refresh()
    {
        breedingTunnel = MyKingdomManagerBase.Instance.SelectedElement as PlaceableBreedingTunnel;

        RefreshBestPossible(true);
        principalState.RefreshBreedButton(BreedCost, BreedButtonShouldBeEnabled);
        principalState.RefreshEssencesTooltip(BetterOddsResourceAmount, amountOfResourceToBetterOdds, BreedButtonShouldBeEnabled);
    }

    private void RefreshBestPossible(bool isPrincipalContainer)
    {
        // An empty slot becomes an Invalid type with level 0, so previews still draw with one or
        // no dragon chosen.
        DragonType dragon1Type = Dragon1BreedingData != null ? Dragon1BreedingData.type : DragonType.Invalid;
        DragonType dragon2Type = Dragon2BreedingData != null ? Dragon2BreedingData.type : DragonType.Invalid;
        int dragon1Level = Dragon1BreedingData != null ? Dragon1BreedingData.level : 0;
        int dragon2Level = Dragon2BreedingData != null ? Dragon2BreedingData.level : 0;
        
        if (isPrincipalContainer)
        {
            // The principal window uses levels plus essences, while the odds container receives
            // types and levels instead.
            principalState.RefreshBestPossible(dragon1Level, dragon2Level, amountOfResourceToBetterOdds, BreedButtonShouldBeEnabled);
        }
        else
        {
            improveOddsState.RefreshBestPossible(dragon1Type, dragon2Type, dragon1Level, dragon2Level, true);
        }
    }

    private void OnBreedButtonPressed()
    {
        // The message is localized up front, even when no alert ends up being shown.
        string errorMessage = UITools.GetLocalizedCopy(NO_DRAGON_NEST_AVAILABLE);

        if (dragonBreeder.ThereIsAnyAvailableNest)
        {
            TryToBreed();
        }
        else
        {
            UI.AlertMessageManager.ShowAlert(errorMessage);
        }
    }

    private void TryToBreed()
    {
        // The breeder is fed from the selection container's choices, not from the two
        // breeding-data slots of this class.
        dragonBreeder.SetUp(selectDragonState.SelectedDragon1.BreedingData, selectDragonState.SelectedDragon2.BreedingData);
        // NotEnoughTime offers a skip, Valid hides this pop-up, and any other result leaves it
        // open with no further action here.
        var availability = dragonBreeder.ValidateStartBreed(false);

        if (availability == Availability.NotEnoughTime)
        {
            ShowSkipDragonBreedingCooldownMessage();
        }

        if (availability == Availability.Valid)
        {
            IsVisible = false;
        }       
    }

    private void ShowSkipDragonBreedingCooldownMessage()
    {
        var skipCooldownData = new PopUpData();
        skipCooldownData.title.localizationKey = SKIP_COOLDOWN_TITLE_KEY;
        skipCooldownData.description.localizationKey = SKIP_COOLDOWN_DESC_KEY;
        skipCooldownData.enableCloseButton = true;
        skipCooldownData.acceptButton.isEnabled = false;
        
        PopUpButtonData resourceButton = new PopUpButtonData();
        // The cost shown is the sum for both dragons, taken when the pop-up is built.
        resourceButton.cost = GetTotalSkipCooldownCost();
        resourceButton.isEnabled = true;
        // With the accept button disabled, only the resource button or the close button can act.
        resourceButton.pressCallback = TryToSkipBreedingCooldown;
        
        skipCooldownData.resourceButton = resourceButton;
        
        Locator.PopUp.Show(skipCooldownData);
    }

    private void BreedingEnabled()
    {
        // OnlyOne breeds the preset egg type; any other breed type breeds with the chosen essence
        // amount.
        if (breedType == BreedType.OnlyOne)
        {
            dragonBreeder.TryToBreed(eggTypeForBreed);
        }
        else
        {
            Breed();
        }
    }

    private void OnUsedEssences(int amount)
    {
        amountOfResourceToBetterOdds = amount;
        ShowContainer(UIBreedingContainer.Principal);
        principalState.RefreshEssencesTooltip(BetterOddsResourceAmount, amountOfResourceToBetterOdds, BreedButtonShouldBeEnabled);
        RefreshBestPossible(true);
    }

    private void Breed()
    {
        dragonBreeder.TryToBreed(amountOfResourceToBetterOdds);
    }

    public void ShowBetterOddsMessage()
    {
        improveOddsState.Refresh(amountOfResourceToBetterOdds);
        ShowContainer(UIBreedingContainer.ImproveOdds);
        RefreshBestPossible(false);
    }

    private ResourceAmount GetTotalSkipCooldownCost()
    {
        // Both slots must be filled, since GetDragonSkipCooldownCost reads the dragon id without a
        // null check.
        return GetDragonSkipCooldownCost(Dragon1BreedingData) + GetDragonSkipCooldownCost(Dragon2BreedingData);
    }
    
    private ResourceAmount GetDragonSkipCooldownCost(DragonBreedingItemData dragonBreedingData)
    {
        var loadingData = MyKingdomManagerBase.Instance.DragonInstanceDescriptions.GetLoadingData(dragonBreedingData.dragonId);
        TimeGate timeGate = loadingData.GetTimeGate(TimeGateType.DragonBreeding);

        // A dragon with no breeding time gate contributes an amount of 0 in the skip-time-gate
        // resource type.
        if (timeGate != null)
        {
            return timeGate.CurrentSkipCost;
        }      
        
        var skipCost = new ResourceAmount();
        skipCost.resourceType = GlobalParams.Instance.GameInfo.GetSkipTimeGatesResourceType();
        skipCost.amount = 0;
        
        return skipCost;
    }

    private void TryToSkipBreedingCooldown()
    {
        // The cost is recomputed at press time, so it can differ from the figure shown when the
        // pop-up opened.
        var skipCost = GetTotalSkipCooldownCost();
        IsVisible = false;
        var availability = dragonBreeder.ValidateSkipBreedingCooldown(skipCost.amount);

        if (availability == Availability.Valid)
        {
            // Resources are spent only after validation passes, then breeding is retried with the
            // same selection.
            MyTownManager.Instance.ResourceContainers.Spend(skipCost.resourceType, skipCost.amount);
            TryToBreed();
        }
    }

    private bool DragonIsInCooldown(DragonBreedingItemData dragonBreedingData)
    {
        return dragonBreeder.DragonIsInCooldown(dragonBreedingData.dragonId);
    }

    private void EggBred(PlaceableDragonNest nest)
    {
        // The egg message waits until PlayEffect invokes this callback.
        System.Action callback = () =>
        {
            ShowNewEggMessage(nest.EggType);  
        };

        breedingTunnel.PlayEffect(callback);
    }

    private void ShowNewEggMessage(DragonType eggType)
    {
        var eggPopUpData = new PopUpData();
        // OnAccept runs at most once, since DragonUIMessageEgg clears the callback before invoking
        // it.
        eggPopUpData.acceptButton.pressCallback = OnAccept;

        DragonUIMessageEgg uiMessageEggType = UI.MessageNewEggType;
        uiMessageEggType.IsVisible = true;
        uiMessageEggType.SetUp(eggType, eggPopUpData);
        
        // The breeding pop-up hides once the egg message is up.
        IsVisible = false;
    }

    private void OnAccept()
    {
        breedingTunnel.DisableEffectInterpolation();
        UI.MessageNewEggType.IsVisible = false;
    }

    private int GetBreedCost()
    {
        // With either slot empty the cost is 0, which keeps RefreshBreedButton working before both
        // dragons are chosen.
        if (BreedButtonShouldBeEnabled)
        {
            DragonType selectedDragon1Type = Dragon1BreedingData.type;
            int selectedDragon1Level = Dragon1BreedingData.level;
            DragonType selectedDragon2Type = Dragon2BreedingData.type;
            int selectedDragon2Level = Dragon2BreedingData.level;

            return BreedingHelpers.CalcBreedingCost(selectedDragon1Type, selectedDragon1Level, selectedDragon2Type,selectedDragon2Level);
        }

        return 0;
    }

    /// <summary>
    /// Must be called before BreedingEnabled fires for the mode to apply; until then breedType
    /// holds its enum default.
    /// </summary>
    public void SetBreedType(BreedType breedType, DragonType eggTypeForBreed)
    {
        this.breedType = breedType;
        this.eggTypeForBreed = eggTypeForBreed;
    }

    public override void Close()
    {
        // While a sub-container is shown, Close only steps back to the principal container; the
        // pop-up closes only from there.
        if (backButton.gameObject.activeSelf)
        {
            OnBackButtonPressed(null);
        }
        else
        {
            base.Close();
        }
    }

    public override void CloseAll()
    {
        // Hiding the back button first makes AlwaysOpen false and stops Close from taking the back
        // path.
        backButton.gameObject.SetActive(false);
        base.CloseAll();
    }
}
