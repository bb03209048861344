/*
 * Player rankings tab in the leaderboards popup. At Awake it fills in the player's own name,
 * portrait and indicators, and then the base pre-creates the list rows. Each display refreshes the
 * honor, level and position indicators. When the base reports changes, it also refills the rows
 * from the rankings held by MyKingdomManagerBase and records which entries it showed.
 */
using UnityEngine;

public class UIRankingPlayersTab : UIRankingsTabBase
{
    [SerializeField]
    private UIRankingPlayerListItem listItem;
    [SerializeField]
    private UILabel riderName;
    [SerializeField]
    private UILabel positionLabel;
    [SerializeField]
    private HudHonorIndicator honorIndicator;
    [SerializeField]
    private HudLevelIndicatorBase levelIndicator;
    [SerializeField]
    private UIRiderPortrait riderPortrait;

    private System.Collections.Generic.List<IRankingPlayerData> lastRankings = new System.Collections.Generic.List<IRankingPlayerData>();
    private System.Collections.Generic.List<UIRankingPlayerListItem> listItems = new System.Collections.Generic.List<UIRankingPlayerListItem>();

    private System.Collections.Generic.List<IRankingPlayerData> RankingsData
    {
        get
        {
            return MyKingdomManagerBase.Instance.RankingPlayersData;
        }
    }

    private int MyRanking
    {
        get
        {
            return MyKingdomManagerBase.Instance.UserRankingPosition;
        }
    }

    protected override void Awake()
    {
        // User details are set before base.Awake creates the list rows.
        SetUserInformation();
        base.Awake();
    }

    public override void OnDisplay()
    {
        RefreshIndicators();
        base.OnDisplay();
    }

    protected override void InstantiateListItems()
    {
        listItems = listUtils.InstantiateComponents<UIRankingPlayerListItem>(listItem);
    }

    protected override void RefreshList()
    {
        var count = 0;
        lastRankings.Clear();
        // The rows are reset and the record of shown entries is cleared, so each refill starts
        // from an empty list.
        listUtils.ResetComponents(listItems);

        foreach (var rankingController in RankingsData)
        {
            // Only as many entries as there are pre-created rows are shown. For example, with 50
            // rows and 60 rankings, entries 51 to 60 are dropped.
            if (listItems.Count <= count)
                break;

            listItems[count].Setup(rankingController);
            listUtils.AddItemToScrollList(listItems[count].gameObject);
            lastRankings.Add(rankingController);
            count++;
        }
    }

    protected override bool HasChangedListElements()
    {
        var changed = false;

        // With nothing shown yet, changed stays false and the method returns true, so the first
        // display always fills the list.
        if (lastRankings.Count > 0 )
        {
            foreach (IRankingPlayerData data in lastRankings)
            {
                changed = RankingsData.Contains(data);
            }
        }

        return !changed;
    }

    private void SetUserInformation()
    {
        riderName.Text = DragonSessionInformation.Instance.UserName;
        // The rider family enum value is passed to the portrait as its integer value.
        riderPortrait.Setup((int)DragonGlobalParams.Instance.RiderFamily);
        RefreshIndicators();
    }

    private void RefreshIndicators()
    {
        honorIndicator.Refresh();
        levelIndicator.Refresh();
        positionLabel.Text = MyRanking.ToString();
    }
}
