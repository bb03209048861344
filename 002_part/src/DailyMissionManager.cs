/*
 * Manages the current daily mission for the shared claim flow. SetUp keeps only the first listed
 * mission, resolved against the full catalogue, and marks it Complete once the matching counter
 * reaches its amount. Progress reads the counter chosen by the mission's category. Claim notifies
 * OnClaimed, runs the base claim, then claims the mission container. SetUp must run before any
 * member that reads CurrentDaily.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DailyMissionManager: ChallengeManager
{
    public Action OnClaimed;
    public Action UpdateDelegate;
    private MissionCountersContainer missionCounters;
    private List<DailyMissionContainer> dailyMissions; 

    public List<DailyMissionContainer> DailyMissions
    {
        get { return this.dailyMissions; }
    }

    public override string IdentifierChallenge
    {
        get { return this.CurrentDaily.Identifier; }
    }

    public override MilestoneData Milestone
    {
        get { return this.CurrentDaily.Milestone as MilestoneData; }
    }

    public int Progress
    {
        get { return this.GetProgressByType(); }
    }

    /// <summary>
    /// Returns the first mission, or null; SetUp adds at most one.
    /// </summary>
    public DailyMissionContainer CurrentDaily
    {
        get
        {
            if (this.dailyMissions != null && this.dailyMissions.Count > 0)
            {
                return this.dailyMissions[0];
            }

            return null;
        }
    }

    public bool HasTwoDefinitions
    {
        get { return this.CurrentDaily.Category == MissionCategory.Attack 
                || this.CurrentDaily.Category == MissionCategory.Collect
                || this.CurrentDaily.Category == MissionCategory.Steal; }
    }

    public override void Claim()
    {
        if(this.OnClaimed != null)
        {
            this.OnClaimed();
        }

        // The container is claimed last, after the base flow has read its milestone and
        // identifier.
        base.Claim();
        this.CurrentDaily.Claim();
    }

    public void SetUp(List<DailyMissionContainer> allMissions, MissionCountersContainer counters, List<DailyMissionContainer> missions)
    {
        this.dailyMissions = new List<DailyMissionContainer>();
        // Counters are stored before the state check below, because Progress reads them through
        // CurrentDaily.
        this.missionCounters = counters;

        if (missions.Count > 0)
        {
            // Only the first entry of missions is used; its identifier picks the container from
            // allMissions, and an unknown identifier leaves the list empty.
            var missionContainer = allMissions.Find(c => c.Identifier == missions[0].Identifier);

            if(missionContainer != null)
            {
                this.dailyMissions.Add(missionContainer);
                // Example: amount 10, progress 12 and state Active give Complete; a Claimed
                // mission stays Claimed, and progress 8 keeps the current state.
                missionContainer.State = this.Progress >= missionContainer.Amount && missionContainer.State != MilestoneState.Claimed ? MilestoneState.Complete : missionContainer.State;
            }

            // Runs whenever missions is non-empty, even if no container matched.
            if(this.UpdateDelegate != null)
            {
                this.UpdateDelegate();
            }
        }
    }

    private int GetProgressByType()
    {
        int finum = 0;
 
        // Categories without a case here give 0.
        switch (this.CurrentDaily.Category)
        {
            case MissionCategory.Attack:
                    finum = this.missionCounters.TroopsDeployed;
                break;

            case MissionCategory.Collect:
                    // Any Type other than exactly "Lumber" counts iron, so a Type of "lumber"
                    // reads CollectedIron; Steal below makes the same choice.
                    finum = this.CurrentDaily.Type == "Lumber"
                    ? this.missionCounters.CollectedLumber: this.missionCounters.CollectedIron;
                break;

            case MissionCategory.Destroy:
                    finum = this.missionCounters.DestroyedDrakecapults;
                break;

            case MissionCategory.Hatch:
                    finum = this.missionCounters.HatchedEggs;
                break;

            case MissionCategory.Sacrifice:
                    finum = this.missionCounters.SacrificedDragons;
                break;

            case MissionCategory.Snatch:
                    finum = this.missionCounters.StolenEggs;
                break;

            case MissionCategory.Steal:
                    finum = this.CurrentDaily.Type == "Lumber"
                    ? this.missionCounters.StolenLumber : this.missionCounters.StolenIron;
                break;

            case MissionCategory.Win:
                    finum = this.missionCounters.WinnedRaids;
                break;
        }

        return finum;
    }

    protected override void SendClaimedToTracker(ResourceAmount resource, TrackerForResources tracker)
    {
        base.SendClaimedToTracker(resource, tracker);
        // The numeric resource type is turned into its name before the claim is reported.
        var resourceType = GlobalParams.Instance.GameInfo.GetResourceName(resource.resourceType);
        tracker.DailyMissionClaimed(resourceType, this.IdentifierChallenge, resource.amount);
    }
}
