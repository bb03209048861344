/*
 * Drives a troop button in the shop list, and its behaviour depends on which building is selected.
 * With a summoning portal selected, presses from OnPressed and from InputUtils queue this troop
 * subtype. With a boot camp selected, a press opens the troop info panel. Each UpdateItem writes
 * the level labels, picks one of the inherited panel states (normal, disabledNormal,
 * disabledMainBuildingLevel, disabledBuiltQuantity) from the portal or boot camp rules, fires
 * SetupDelegate and rewrites the queued count. The selected building, troop level and transaction
 * data are all read again on every property access.
 */
using UnityEngine;
using System;

public class DragonButtonTroop : ShopItemUnits 
{
	/// <summary>
	/// Called with the subtype at the end of every SetUpButtonTroop, after the panel state has been
	/// chosen; it may be null.
	/// </summary>
	public Action<int>SetupDelegate;
    /// <summary>
    /// Joined with a BuildingSubtype name to form the locked-label localization key, e.g.
    /// BUILDING_NAME_ plus SummoningPortal.
    /// </summary>
    private const string BUILDING_NAME_KEY = "BUILDING_NAME_";
    private const string FULL_SUMMON_MESSAGE_KEY = "FULL_SUMMON_MESSAGE";
    private const string FULL_SUMMON_CAPACITY_MESSAGE_KEY = "FULL_SUMMON_CAPACITY_MESSAGE";

    /// <summary>
    /// Passed, together with timeAcelerationRepetition, to InputUtils.SetUp in Start only, so
    /// changing either one after Start has no effect.
    /// </summary>
    [SerializeField]
    private float timeToRepetitionOfPressed = 0.0f;
    [SerializeField]
    private SummonUnitsInfoButton InfoButton;
    [SerializeField]
    private UILabel labelForOffState;
    [SerializeField]
    private UILabel[] levelLabels;
    [SerializeField]
    private float timeAcelerationRepetition = 1.0f;
    /// <summary>
    /// In boot camp mode, any subtype above this value is shown as locked behind the summoning
    /// portal.
    /// </summary>
    public int highestUnitInSummon;

    /// <summary>
    /// Its PressDelegate is wired to EnqueueTroop in Start, so it queues troops apart from
    /// OnPressed.
    /// </summary>
    private InputUtils inputUtils = new InputUtils();
    /// <summary>
    /// Null unless the selected building is a summoning portal; most methods test it to choose
    /// between portal and boot camp behaviour.
    /// </summary>
    public PlaceableSummoningPortal SummoningPortal
    {
        get
        {
            return MyKingdomManagerBase.Instance.SelectedBuilding as PlaceableSummoningPortal;
        }
    }
    public PlaceableBootCamp Bootcamp
    {
        get
        {
            return MyKingdomManagerBase.Instance.SelectedBuilding as PlaceableBootCamp;;
        }
    }
     /// <summary>
     /// Looked up by subtype on every access; EnqueueTroop tests it for null before HasEnoughSpace
     /// dereferences it.
     /// </summary>
     private ITroopDataForTransactions TrooopTransactionData
    {
        get
        {
            return MyTownManager.Instance.TroopDatasForTransactions.GetData(subtype);
        }
    }

    private int TroopLevel
    {        
        get
        {
            return MyKingdomManagerBase.Instance.TroopInstanceDescriptions.GetLevel(subtype);            
        }
    }

    private TroopSubtype TroopSubtype
    {
        get
        {
            return (TroopSubtype)subtype;
        }
    }
	
	/// <summary>
	/// Wires InputUtils to the inherited button with the two serialized timings; this runs once.
	/// </summary>
	protected override void Start () 
    {
        base.Start();
        inputUtils.PressDelegate += EnqueueTroop;
        inputUtils.SetUp(button, timeToRepetitionOfPressed, timeAcelerationRepetition);
	}

    /// <summary>
    /// The checks short-circuit, so HasEnoughSpace, which may show an alert, runs only after the
    /// others pass. UpdateTrainingLabel runs as soon as StartCoroutine returns, before any part of
    /// the coroutine past its first yield.
    /// </summary>
    void EnqueueTroop()
    {
        if (SummoningPortal && TrooopTransactionData != null && manager.CurrentPanel == normal && HasEnoughSpace())
        {
            StartCoroutine(SummoningPortal.TryEnqueueTroop(subtype));
            UpdateTrainingLabel();
        }

    }

    /// <summary>
    /// Each failed check shows its own localized alert and returns false. Example: with 8 queued, a
    /// maximum of 10 and a space of 3, the first check passes and 8 + 3 = 11 &gt; 10 fails the
    /// second.
    /// </summary>
    private bool HasEnoughSpace()
    {
        int queuedTroopsCount = SummoningPortal.QueuedTroopsCount;
        int maxQueue = SummoningPortal.MaximumUnitQueueLength;
        int spaceForUnit = TrooopTransactionData.SpaceInTroopContainer;

        if (queuedTroopsCount >= maxQueue)
        {
            Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(FULL_SUMMON_MESSAGE_KEY));
            return false;
        }

        if (queuedTroopsCount + spaceForUnit> maxQueue)
        {
            Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(FULL_SUMMON_CAPACITY_MESSAGE_KEY));
            return false;
        }

        return true;
    }

    /// <summary>
    /// The portal branch relies on EnqueueTroop's own normal-panel check. The boot camp branch
    /// passes true as TroopSetUp's second argument, where SummonUnitsInfoButton passes false.
    /// </summary>
    protected override void OnPressed(IPressable btn)
    {
        base.OnPressed(btn);

        if (SummoningPortal)
        {            
            EnqueueTroop();
        }
        else if(Bootcamp && manager.CurrentPanel == normal)
        {
            // Needs an active scene object named UITroopsManager, and it is found by name on every
            // press.
            UITroopsManager uiTroopManager = GameObject.Find("UITroopsManager").GetComponent<UITroopsManager>();
            uiTroopManager.messageUnitsInfo.IsVisible = true;
            uiTroopManager.messageUnitsInfo.TroopSetUp(MyKingdomManagerBase.Instance.TroopAssets.GetGeneralData(TroopSubtype), true);
        }       
    }

    /// <summary>
    /// A troop is unlocked only when its subtype number is at most the portal level, e.g. subtype 3
    /// needs a level 3 portal; unlocked troops are shown disabled while the queue is full.
    /// </summary>
    void ButtonStatesSummon()
    {        
        InfoButton.Hide(false);

        if (subtype <= SummoningPortal.BasicBuildingInfo.Level)
        {
            if (SummoningPortal.QueuedTroopsCount < SummoningPortal.MaximumUnitQueueLength)
            {
                manager.BringInImmediate(normal);
            }
            else
            {
                manager.BringInImmediate(disabledNormal);
            }
        }
        else
        {
            // The subtype itself is shown as the required summoning portal level.
            SetRequiredMainBuildingText( subtype , BuildingSubtype.SummoningPortal );
            manager.BringInImmediate(disabledMainBuildingLevel);
        }

        HideTrainingCountLabel(false);
    }

    /// <summary>
    /// The first matching rule wins: max level, not yet summonable, boot camp too low, research
    /// running, otherwise normal. The troop under research gets disabledBuiltQuantity, while other
    /// troops are only disabled during the research.
    /// </summary>
    void ButtonStatesBootCamp()
    {               
        InfoButton.Hide(true);
        HideTrainingCountLabel(true);

        int bootCampLevel = Bootcamp.BasicBuildingInfo.Level;
        // Highest level this troop may reach at the current boot camp level.
        int troopLevelDevelopmentLimit = TroopSubtypeUtils.GetMaxTroopsLevelPerBootCampLevel(TroopSubtype, bootCampLevel);
        int maxLevel = TrooopTransactionData.LevelCount;                     

        // Tested first, so a troop at LevelCount always shows the full-level text.
        if (TroopLevel == maxLevel)
        {
            SetFullLevelText();
            manager.BringInImmediate(disabledMainBuildingLevel);
        }
        else if (subtype > highestUnitInSummon)
        {
            SetRequiredMainBuildingText(subtype, BuildingSubtype.SummoningPortal);
            manager.BringInImmediate(disabledMainBuildingLevel);
        }
        else if (TroopLevel >= troopLevelDevelopmentLimit)
        {            
            // Boot camp level needed to evolve beyond the current troop level, shown as the
            // requirement.
            int minimumBootCampLevelForvTroopEvolution = TroopSubtypeUtils.NextBootCampLevel(TroopSubtype, TroopLevel);
            SetRequiredMainBuildingText(minimumBootCampLevelForvTroopEvolution, BuildingSubtype.BootCamp);
            manager.BringInImmediate(disabledMainBuildingLevel);
        }
        else if (Bootcamp.IsResearching)
        {
            if (Bootcamp.ResearchingTroopSubtype == TroopSubtype)
            {
                manager.BringInImmediate(disabledBuiltQuantity);
            }
            else
            {
                manager.BringInImmediate(disabledNormal);
            }
        }
        else
        {
            manager.BringInImmediate(normal);
        }
    }

    /// <summary>
    /// With neither building selected, the labels and delegate still update but no panel state
    /// changes.
    /// </summary>
    void SetUpButtonTroop()
    {        
        foreach (var label in levelLabels)
        {
            label.Text = TroopLevel.ToString();
        }

        if (SummoningPortal)
        {                       
            ButtonStatesSummon();
        }
        else if (Bootcamp)
        {            
            ButtonStatesBootCamp();
        }

        if (SetupDelegate!=null) 
        {		
            SetupDelegate(subtype);	
        }
        
    }

    protected override void UpdateItem()
    {
        base.UpdateItem();
        SetUpButtonTroop();
        UpdateTrainingLabel();
    }
    
    void HideTrainingCountLabel(bool shouldHide)
    {
        foreach (var labelUnit in trainingUnitsLabel)
        {
            labelUnit.Hide(shouldHide);
        }
    }

    /// <summary>
    /// Writes X plus the count (e.g. X3) and empty text for zero or less; with no portal selected
    /// the labels keep their earlier text.
    /// </summary>
    void UpdateTrainingLabel()
    {
        if (SummoningPortal)
        {
            int trainingUnits = SummoningPortal.ActualSummonTroopsBySubtype(subtype);
            foreach (var labelUnit in trainingUnitsLabel)
            {
                if (trainingUnits <= 0)
                {
                    labelUnit.Text = string.Empty;
                }
                else
                {
                    labelUnit.Text = "X" + trainingUnits.ToString();
                }
            }
        }
    }
    /// <summary>
    /// The building name key is set before the base call, which receives only the level; e.g.
    /// BuildingSubtype.BootCamp gives BUILDING_NAME_BootCamp.
    /// </summary>
    protected void SetRequiredMainBuildingText(int level, BuildingSubtype buildingSubtype)
    {
        labelForOffState.LocalizationKey = BUILDING_NAME_KEY + buildingSubtype;
        base.SetRequiredMainBuildingText(level);
    }
	
}
