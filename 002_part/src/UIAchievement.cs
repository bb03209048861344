/*
 * Builds and keeps current a scrollable pop-up of achievements. Setup orders the achievement
 * definitions, pairs each with the player's progress by identifier and creates one list item per
 * achievement, then writes a completed-count label. When the transaction manager reports
 * achievement updates, the live user data from ChallengesData is compared with the last applied
 * snapshot. The differing entries wait until the pop-up is visible; then only those items are
 * rebuilt and the snapshot is replaced. A count of achievements not yet notified is recalculated
 * on Start and on each update.
 */
using System;
using System.Collections.Generic;
using Talvania;
using UnityEngine;

public class UIAchievement : UIPopUpBase
{
    public const string ASSET_NAME = "UIAchievements";

    [SerializeField]
    private AchievementsOrder orderedAchievements;
    
    [SerializeField]
    private UIScrollList scrollList;

    [SerializeField]
    private UIItemAchievement uIItemAchievementPrefab;

    [SerializeField]
    private UILabel uIAchievementCompleteLabel;

    [SerializeField]
    private UILabel gamningNetworkLabel;

    [SerializeField]
    private UIGamingNetwork gamingNetworkContainer;

    /// <summary>
    /// Achievement definitions in display order, as returned by AchievementsOrder.Organize; list
    /// items and the completed count are built against it.
    /// </summary>
    private List<IAchievementContainer> achievementData = new List<IAchievementContainer>();

    /// <summary>
    /// Snapshot of user progress the list items were last built from; OnAchievementsUpdated
    /// compares the live data against it.
    /// </summary>
    private List<IUserAchievementContainer> userAchievementData = new List<IUserAchievementContainer>();

    private List<UIItemAchievement> uiAchievements = new List<UIItemAchievement>();

    /// <summary>
    /// User entries that changed since the snapshot and are still waiting to be applied to their
    /// list items; ReplaceOutdatedAchievements empties it.
    /// </summary>
    private List<IUserAchievementContainer> achievementsWithDiference = new List<IUserAchievementContainer>();

    private AchievementDiferenceChecker diferenceChecker;
    
    private ChallengesData ChallengesData { get { return Locator.ChallengesData as ChallengesData; } }

    /// <summary>
    /// Builds a new list from ChallengesData.UserAchievements on each read, or returns null when
    /// that list is absent, so two reads give two separate lists.
    /// </summary>
    private List<IUserAchievementContainer> CurrentUserData
    {
        get
        {
            if(ChallengesData.UserAchievements != null)
            {
                return ChallengesData.UserAchievements.ConvertAll<IUserAchievementContainer>
                (
                    converter: delegate(UserAchievementsData c)
                    {
                        return c;
                    }
                );
            }
            
            else
            {
                return null;
            }
        }
    }

    public List<IUserAchievementContainer> UserAchievementData
    {
        get { return userAchievementData; }
    }

    /// <summary>
    /// Set on Start and after every update from the checker's count over the live user data; other
    /// code can only read it.
    /// </summary>
    public int NonNotifiedAchievements 
    { 
       get; 
       private set; 
    }
    
    /// <summary>
    /// Showing the pop-up applies any pending differences before repositioning the scroll items, so
    /// updates that arrived while it was hidden appear when it opens.
    /// </summary>
    public override bool IsVisible
    {
        get { return base.IsVisible; }
        set
        {
            base.IsVisible = value;

            if(value)
            {
                UpdateAchivements();
                scrollList.RepositionItems();
            }
        }
    }

    protected override void Awake ()
    {
        base.Awake();
        // Setting false here goes through the overridden setter, which does nothing more when the
        // value is false.
        IsVisible = false;
        diferenceChecker = new AchievementDiferenceChecker();
        
        ITransactionManager transactions = Locator.Transactions;
        // The handler stays subscribed for the life of the component, so every achievement update
        // refreshes the pending differences and the label.
        transactions.AchievementsUpdated += OnAchievementsUpdated;
    }
    
    void Start()
    {
        NonNotifiedAchievements = diferenceChecker.GetNonNotifiedAchievements(CurrentUserData);
        gamingNetworkContainer.SetLabelReplacement(gamningNetworkLabel, "Google Play", "Game Center");
    }

    /// <summary>
    /// Must run before updates can be applied, because ReplaceOutdatedAchievements looks up the
    /// items and definitions created here.
    /// </summary>
    public void Setup(List<IAchievementContainer> gameData, List<IUserAchievementContainer> userData)
    {
        // Organize removes matched entries from the list it is given, so after this call gameData
        // holds only the definitions missing from the order list.
        achievementData = orderedAchievements.Organize(gameData);
        userAchievementData = userData;
        
        SetLabelOfTotalCompletedAchievements();
        InstantiateAchievementScrollItems();
    }

    void OnAchievementsUpdated ()
    {
        // The diff must be taken before UpdateAchivements, because that call replaces
        // userAchievementData with the live data once it has applied the differences.
        achievementsWithDiference = diferenceChecker.GetAchievementsWithDiferences(CurrentUserData, userAchievementData);
        
        UpdateAchivements();
        NonNotifiedAchievements = diferenceChecker.GetNonNotifiedAchievements(CurrentUserData);
        SetLabelOfTotalCompletedAchievements();
    }

    void UpdateAchivements()
    {
        // While the pop-up is hidden nothing is applied and the snapshot is kept, so a later diff
        // is still taken against what the items show.
        if(IsVisible && achievementsWithDiference.Count > 0)
        {
            ReplaceOutdatedAchievements(CurrentUserData);
            userAchievementData = CurrentUserData;
        }
    }
    
    /// <summary>
    /// For each changed entry, finds the list item, the live user entry and the definition with the
    /// same identifier, and rebuilds that item from the pair; unchanged items are left as they are.
    /// </summary>
    private void ReplaceOutdatedAchievements(List<IUserAchievementContainer> userData)
    {
        foreach (IUserAchievementContainer item in achievementsWithDiference)
        {
            IUserAchievementContainer diference = item;
            UIItemAchievement itemWithDiference = uiAchievements.Find(f => f.Identifier == diference.Identifier);
            IUserAchievementContainer userAchivementWithDiference = userData.Find(f => f.Identifier == diference.Identifier);
            
            int index = achievementData.FindIndex(i => i.Identifier == diference.Identifier);
            itemWithDiference.Setup(new ItemAchievementData(achievementData[index] , userAchivementWithDiference));
        }
        
        achievementsWithDiference.Clear();
    }

    /// <summary>
    /// Clears the scroll list, adds one item per ordered definition in order, then lays the items
    /// out.
    /// </summary>
    private void InstantiateAchievementScrollItems()
    {
        scrollList.ClearList(true);
        
        if(achievementData.Count > 0)
        {
            for (int i = 0; i < achievementData.Count; i++)
            {
                CreateListAchievement(i);
            }
        }

        scrollList.PositionItems();
    }

    private void CreateListAchievement (int index)
    {
        UIItemAchievement uIItemAchievement = Instantiate(uIItemAchievementPrefab) as UIItemAchievement;
        // Pairs the definition with the user entry of the same identifier; when there is none, the
        // item data gets null user data.
        IUserAchievementContainer userAchievement = userAchievementData.Find(x => x.Identifier == achievementData[index].Identifier);
        uIItemAchievement.Setup( new ItemAchievementData(achievementData[index], userAchievement));
        
        scrollList.AddItem(uIItemAchievement.gameObject);
        uiAchievements.Add(uIItemAchievement);
    }
    
    /// <summary>
    /// Counts completed achievements from the ordered definitions and the snapshot. It fills the
    /// label's localized format with that count as argument 0 and the total as argument 1; with 4
    /// of 12 completed, those are 4 and 12.
    /// </summary>
    void SetLabelOfTotalCompletedAchievements ()
    {
        AchievementDataParserForUI dataParser = new AchievementDataParserForUI();
        
        int numCompleteAchivevment = dataParser.CountCompleted(achievementData, userAchievementData);
        
        string achivementLocalizationKey = uIAchievementCompleteLabel.LocalizationKey;
        string achievementCompleted = UITools.GetLocalizedCopy(achivementLocalizationKey);
        
        uIAchievementCompleteLabel.Text = string.Format(achievementCompleted, numCompleteAchivevment, achievementData.Count);
    }
}
