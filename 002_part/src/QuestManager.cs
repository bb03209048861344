/*
 * Tracks the game's quest list for the shared claim flow. The active quest is the first one, in
 * list order, whose state is Active or Complete. Claim fires OnQuestClaimed, activates the
 * following quest, runs the base claim and finally claims the current quest. UpdateData swaps the
 * list and notifies listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class QuestManager : ChallengeManager
{ 
    public Action OnQuestClaimed;
    public Action QuestUpdateDelegate;


    public override string IdentifierChallenge
    {
        get { return this.AcitveQuest.Identifier; }
    }

    public override MilestoneData Milestone
    {
        get { return this.AcitveQuest.Milestone as MilestoneData; }
    }

    private List<QuestsData> GameQuests
    {
        get;
        set;
    } 

    public QuestManager(List<QuestsData> gameQuests)
    {
        this.GameQuests = gameQuests;
    }

    public void UpdateData(List<QuestsData> gameQuests)
    {
        this.GameQuests = gameQuests;
        if(this.QuestUpdateDelegate != null)
        {
            this.QuestUpdateDelegate();
        }
    }

    public QuestsData AcitveQuest
    {
        get
        {
            var result = this.GetActiveQuest();
            // Null when no quest is Active or Complete, or when the list is unset.
            return result != null ? result[0] : null;
        }
    }

    public override void Claim()
    {
        if(this.OnQuestClaimed != null)
        {
            this.OnQuestClaimed();
        }

        // Activating the next quest first leaves AcitveQuest unchanged, because the next one lies
        // later in the list, so the base claim and the final Claim still target the current quest.
        this.ActiveNextQuest();
        base.Claim();
        this.AcitveQuest.Claim();
    }

    protected override void SendClaimedToTracker(ResourceAmount resource, TrackerForResources tracker)
    {
        base.SendClaimedToTracker(resource, tracker);
        var resourceType = GlobalParams.Instance.GameInfo.GetResourceName(resource.resourceType);
        tracker.QuestClaimed(resourceType, this.IdentifierChallenge, resource.amount);
    }
	
    private void ActiveNextQuest()
    {
        // Example: a current quest at index 2 of 5 activates index 3; at index 4 nothing is
        // activated.
        int newIndex = this.GameQuests.IndexOf(this.AcitveQuest) + 1;
        if (newIndex < this.GameQuests.Count)
        {
            this.GameQuests[newIndex].Active();
        }
    }

    private List<QuestsData> GetActiveQuest()
    {
        List<QuestsData> result = new List<QuestsData>();
        if (this.GameQuests != null)
        {
            result = this.GameQuests.FindAll(c => c.State == MilestoneState.Acitve || c.State == MilestoneState.Complete);
        }

        return result.Count > 0 ? result: null;
    }
}
