/*
 * Dragon den list that sets up one card per dragon and routes the cards' button presses to
 * callbacks supplied by the owning screen. Presses of select, sacrifice, level-up and evolve come
 * back to this list, which checks them where needed and then calls the matching stored delegate if
 * one is set. The shop and skip-healing callbacks are instead handed straight down to each card
 * when its delegates are set up. Sacrifice goes through a confirmation popup, and only the popup's
 * accept button triggers the sacrifice callback.
 */
using System;
using UnityEngine;

public class UIDragonDenButtonsList : UIDragonButtonsList<UIDragonDenItemButton>
{
    /// <summary>
    /// Sacrifice is enabled only when the player has more dragons than this. With two dragons the
    /// button is disabled; with three it is enabled.
    /// </summary>
    private const int MIN_USER_DRAGONS = 2;

    [SerializeField]
    private UIDragonDenItemButton itemContentPrefab;

    private Action<IDragonLoadingData> dragonSelectedDelegate;
    private Action<IDragonLoadingData> sacrificeSelectedDelegate;
    private Action<IDragonLoadingData> levelUpSelectedDelegate;
    private Action<IDragonLoadingData> evolveDelegate;
    private Action openShop;
    private Action closeShop;
    private Action<string> skipTimeHealing;

    private DragonDenValidations validator = new DragonDenValidations();

    public override IItemContent InstanciateItemContent()
    {
        return Instantiate(itemContentPrefab) as IItemContent;
    }
    
    protected override void SetupItem(UIDragonDenItemButton item, DragonLoadingData dragonData)
    {
        item.EnableSacrificeButton(DragonsData.Count > MIN_USER_DRAGONS);
        // A dragon already picked for a raid cannot be selected again.
        item.EnableSelectButton(!dragonData.IsSelectedForRaid);
    }
    
    protected override void SetUpButtonDelegates(UIDragonDenItemButton item)
    {
        base.SetUpButtonDelegates(item);
        item.SetSelectedDelegate(OnSelected);
        item.SetSacrificeDelegate(OnSacrificePressed);
        item.SetLevelUpDelegate(OnLevelUpPressed);
        item.SetEvolveDelegate(OnEvolvePressed);
        // These calls pass the list's current delegate values. SetShopDelegate and
        // SetSkipTimeHealingDelegate must therefore be called before cards are set up; setting
        // them later does not reach cards that are already set up.
        item.SetShopDelegate(openShop, closeShop);
        item.SetSkipTimeHealingDelegate(skipTimeHealing);
    }

    private void OnSelected(IDragonLoadingData dragonData)
    {
        // Nothing happens unless the validator reports the selection as available.
        if (validator.ValidateSelectDragon() == Availability.Available)
        {
            if (dragonSelectedDelegate != null)
            {
                dragonSelectedDelegate(dragonData);
            }
            // Disables the card's select button right after the callback runs.
            RefreshControlsSelectedState(dragonData, true);
        }
    }

    private void OnSacrificePressed(IDragonLoadingData dragonData)
    {
        var essenceGranted = MyKingdomManagerBase.Instance.GetEssenceGrated(dragonData);
        // The town's current amount of resource 4, which the validator weighs together with the
        // essence this sacrifice grants.
        var essence = TownManager.Instance.MyTownResources.GetAmount(4);
        if (validator.ValidateDragonSacrifice(dragonData, essenceGranted, essence) == Availability.Available)
        {
            ShowSacrificeConfirmationPopup(dragonData);
        }
    }

    private void ShowSacrificeConfirmationPopup(IDragonLoadingData dragonData)
    {
        var popupdata = CommonMessages.SceneInstance.SacrificeConfirmation;
        // Fill-in values for the popup text: the dragon's level and its localized name.
        var variable = new[] { dragonData.Level.ToString(), DragonHelpers.GetLocalizedDragonName(dragonData.Subtype, dragonData.Family) };
        // The accept callback is written onto the shared popup data each time, replacing any
        // earlier one, and it captures this dragon.
        popupdata.acceptButton.pressCallback = () => SacrificeDragon(dragonData);
        Locator.PopUp.Show(popupdata, null, variable);
    }

    private void SacrificeDragon(IDragonLoadingData dragon)
    {
        if (sacrificeSelectedDelegate != null)
        {
            sacrificeSelectedDelegate(dragon);
        }
    }

    private void OnLevelUpPressed(IDragonLoadingData dragon)
    {
        if (levelUpSelectedDelegate != null)
        {
            levelUpSelectedDelegate(dragon);
        }
    }

    private void OnEvolvePressed(IDragonLoadingData dragon)
    {
        if (evolveDelegate != null)
        {
            evolveDelegate(dragon);
        }
    }
    
    public void RefreshControlsSelectedState(IDragonLoadingData dragonData, bool isSelected)
    {
        var dragonItem = FindDragonItem(dragonData);
        // A dragon with no matching card is ignored.
        if(dragonItem != null)
            dragonItem.EnableSelectButton(!isSelected);
    }

    public void RefreshControlsLevelState(IDragonLoadingData dragonData)
    {
        var dragonItem = FindDragonItem(dragonData);
        if (dragonItem != null)
            dragonItem.RefreshLevelUpEvolveButtons();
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

    public void SetDragonSelectedDelegate(Action<IDragonLoadingData> dragonSelectedDelegate)
    {
        this.dragonSelectedDelegate = dragonSelectedDelegate;
    }

    public void SetSacrificePressedDelegate(Action<IDragonLoadingData> sacrificeSelectedDelegate)
    {
        this.sacrificeSelectedDelegate = sacrificeSelectedDelegate;
    }

    public void SetLevelUpPressedDelegate(Action<IDragonLoadingData> levelUpSelectedDelegate)
    {
        this.levelUpSelectedDelegate = levelUpSelectedDelegate;
    }

    public void SetEvolvePressedDelegate(Action<IDragonLoadingData> evolveDelegate)
    {
        this.evolveDelegate = evolveDelegate;
    }

    /// <summary>
    /// After this, presses still reach the list's handlers, but no owner callback is called.
    /// </summary>
    public override void UnSetDelegates()
    {
        base.UnSetDelegates();
        skipTimeHealing = null;
        dragonSelectedDelegate = null;
        sacrificeSelectedDelegate = null;
        levelUpSelectedDelegate = null;
        evolveDelegate = null;
    }
}
