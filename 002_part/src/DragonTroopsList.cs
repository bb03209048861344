/*
 * Builds a shop list of troop buttons, one for each entry in the kingdom's troop transaction data,
 * and fills each button with a cost, resource type and time. InitializeList creates the buttons in
 * Start. RefreshItems then fills them according to the selected building: creation cost and queue
 * time when its subtype is 18, or the next level's upgrade cost and time in the branch for
 * building subtype 22. RefreshItems also raises a flag, so Update runs Refresh once more on the
 * next frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragonTroopsList : ShopSection
{
    [SerializeField]
    private DragonButtonTroop itemButton;

    [SerializeField]
    private string localization;

    [SerializeField]
    DragonButtonTroop[] buttonItem = new DragonButtonTroop[] { };
   
    private bool isRefreshActive;

    public List<ITroopDataForTransactions> TroopDatas
    {
        get
        {
            return MyKingdomManagerBase.Instance.TroopDatasForTransactions.TroopDatas;
        }
    }

    private bool IsSummoningPortal
    {
        get
        {
            return MyKingdomManagerBase.Instance.SelectedBuilding.Subtype == 18;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // Cleared before the first Refresh; only RefreshItems raises it again.
        isRefreshActive = false;
        Refresh();      
    }

    private void OnComingSoonButtonPressed(IPressable obj)
    {
        Locator.UIForMyTown.AlertMessageManager.Show(AlertMessageType.ComingSoon);
    }

    private void Update()
    {
        if (isRefreshActive)
        {
            Refresh();
            // Cleared after Refresh returns, so a flag raised while this Refresh runs is dropped
            // as well.
            isRefreshActive = false;
        }
    }

    void Start()
    {
        InitializeList();
    }

    protected override void InitializeList()
    {
        // Button i is bound to TroopDatas[i]. RefreshItems and SetupButtonData look up cost data
        // by the same index, so the order of TroopDatas must stay the same between the two.
        for (int troopsCount = 0; troopsCount < TroopDatas.Count; troopsCount++)
        {
            buttonItem[troopsCount] = Instantiate(itemButton) as DragonButtonTroop;
            list.AddItem(buttonItem[troopsCount].GetComponent<UIListItemContainer>());
            buttonItem[troopsCount].subtype = TroopDatas[troopsCount].Subtype;
            string text = Locator.ReadableNameProvider.GetTroopNameForUI(TroopDatas[troopsCount].Subtype);
            buttonItem[troopsCount].text = text;
            buttonItem[troopsCount].gameObject.SetActive(true);
        }
    }

    protected override void RefreshItems()
    {
        isRefreshActive = true;
        int maxLevel = GetSummoningPortalMaxLevel();

        for (int troopsCount = 0; troopsCount < TroopDatas.Count; troopsCount++)
        {
            // Empty slots are skipped.
            if(buttonItem[troopsCount] != null)
            {
                buttonItem[troopsCount].highestUnitInSummon = maxLevel;
                SetupButtonData(troopsCount);
            }
        }
    }

    /// <summary>
    /// Returns the highest building level among all summoning portals found in the scene, or 0 when
    /// there are none. For levels 2, 5 and 3 it returns 5.
    /// </summary>
    private int GetSummoningPortalMaxLevel()
    {
        int max = 0;
        foreach (PlaceableSummoningPortal s in FindObjectsOfType<PlaceableSummoningPortal>())
        {
            if (s.BasicBuildingInfo.Level > max)
            {
                max = s.BasicBuildingInfo.Level;
            }
        }
        return max;
    }
    
    private void SetupButtonData(int troopsCount)
    {
        int troopSubtypeAsInt = buttonItem[troopsCount].subtype;
        // The troop's current level. It selects the creation cost here and is the base for the
        // upgrade preview below.
        int troopLevel = MyKingdomManagerBase.Instance.TroopInstanceDescriptions.GetLevel(troopSubtypeAsInt);

        if (IsSummoningPortal)
        {
            buttonItem[troopsCount].trainigTime = TroopDatas[troopsCount].TimeInCreationQueueInSeconds;
            buttonItem[troopsCount].ammount = TroopDatas[troopsCount].GetDataForLevel(troopLevel).CreationCost;
            buttonItem[troopsCount].resouceType = TroopDatas[troopsCount].CreationResourceType;
        }

        if (MyKingdomManagerBase.Instance.SelectedBuilding.BasicBuildingInfo.Subtype == 22)
        {
            int bootCampLevel = MyKingdomManagerBase.Instance.SelectedBuilding.BasicBuildingInfo.Level;
            // The highest level this troop may reach at the current level of the selected
            // building.
            int maxTroopLevelPerBootCampLevel = TroopSubtypeUtils.GetMaxTroopsLevelPerBootCampLevel((TroopSubtype)troopSubtypeAsInt, bootCampLevel);

            // Upgrade info is shown only below the cap, and always for the next level: a troop at
            // level 3 with a cap of 5 shows the cost and time of level 4. At the cap the button
            // keeps whatever values it already had.
            if (troopLevel < maxTroopLevelPerBootCampLevel)
            {
                SetBootcampUpgradeInfo(troopsCount, troopSubtypeAsInt, troopLevel + 1);
            }
        }
    }

    /// <summary>
    /// Copies the upgrade cost and time for troopLevel, which is the target level, from the
    /// per-level data of the entry at troopsSubtypeCount. The upgrade resource type comes from the
    /// transaction data looked up by subtype.
    /// </summary>
    private void SetBootcampUpgradeInfo(int troopsSubtypeCount, int troopSubtypeAsInt, int troopLevel)
    {
        var troopsData = TroopDatas[troopsSubtypeCount].GetDataForLevel(troopLevel);
        var data = MyKingdomManagerBase.Instance.TroopDatasForTransactions.GetData(troopSubtypeAsInt);

        buttonItem[troopsSubtypeCount].resouceType = data.UpgradeResourceType;
        var ammount = troopsData.UpgradeCost;
        buttonItem[troopsSubtypeCount].ammount = ammount;
        var trainigTime = troopsData.UpgradeTimeInSeconds; 
        buttonItem[troopsSubtypeCount].trainigTime = trainigTime;
    }

    protected override void InitializeComponents()
    {
        
    }
}
