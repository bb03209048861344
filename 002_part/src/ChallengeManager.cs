/*
 * Shared claim flow for challenges: Claim queues a claim transaction, reports the reward to
 * tracking, forces the transaction report, then stores the milestone reward in the town. The base
 * Milestone returns null and IdentifierChallenge returns empty, so subclasses override them and
 * SendClaimedToTracker.
 */
using UnityEngine;

public class ChallengeManager
{
    public virtual MilestoneData Milestone
    {
        get { return null; }
    }

    public virtual string IdentifierChallenge
    {
        get { return string.Empty; }
    }

    public virtual void Claim()
    {
        this.SendTransaction();
        this.UpdateResourceAmount();
    }

    private void UpdateResourceAmount()
    {
        int amountNotUsed;
        var resource = this.Milestone.RewardAmount;
        MyTownManager.Instance.ResourceContainers.Store(resource.resourceType, resource.amount, out amountNotUsed);
    }

    private void SendTransaction()
    {
        // The claim is queued, and tracked, before the report is forced, so the forced report runs
        // with the claim already in the queue.
        this.EnqueueTransaction();
        Locator.Transactions.ForceTransactionReport();
    }

    private void EnqueueTransaction()
    {
        Transaction transaction = new ClaimAchievementRewardTransaction(this.IdentifierChallenge);
        this.TrackerClaimedQuest();
        Locator.Transactions.EnqueueTransaction(transaction);
    }

    private void TrackerClaimedQuest()
    {
        var tracker = new TrackerForResources(Locator.TrackingAPI);
        var resource = this.Milestone.RewardAmount;
        this.SendClaimedToTracker(resource, tracker);
    }

    protected virtual void SendClaimedToTracker(ResourceAmount resource, TrackerForResources tracker)
    {
    }
}
