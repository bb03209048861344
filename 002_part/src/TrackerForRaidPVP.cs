/*
 * Sends PVP raid analytics through an ITrackingAPI, with event names prefixed by Raid:PVP. The
 * constructor enables the given API only when the session user id is valid. Battle results branch
 * on HasWon: a win records honor, each stolen resource and egg, and a stars, time and honor
 * summary through TrackResults, while a loss records the flipped honor. Several resource events
 * use new TrackerForResources instances built on Locator.TrackingAPI rather than the injected API,
 * so they follow that object's enable state.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrackerForRaidPVP : TrackerForRaidBase {

	public  const string EVENT_NAME_PREFIX_FOR_PVP = "Raid:PVP:";
    private const string EVENT_PREFIX = "PVPWon"; 

	public TrackerForRaidPVP(ITrackingAPI trackingApi) {
		this.trackingApi = trackingApi;
		// This changes IsEnable on the API object itself, so the setting also holds for anything
		// else that uses this same object.
		trackingApi.IsEnable = Helpers.IsValidUserId(SessionInformation.Instance.UserId);
	}

	public void OnRaidStarted() {
		trackingApi.TraceEvent("Raid:PVP:Start", 1);
	}

	public void OnRetreated(float secondsLeft) {
		// Seconds are floored, so 12.7 seconds left is sent as 12.
		trackingApi.TraceEvent("Raid:PVP:Retreat", Mathf.Floor(secondsLeft));
	}

	public void OnOpponentChanged(float secondsLeft, ResourceAmount changeKingdomCost) {
		trackingApi.TraceEvent("Raid:PVP:Skip", Mathf.Floor(secondsLeft));
        // The resource name, not its numeric type, is passed on with the cost.
        string cost = GlobalParams.Instance.GameInfo.GetResourceName(changeKingdomCost.resourceType);
		TrackerForResources trackerForResources = new TrackerForResources(Locator.TrackingAPI);
        trackerForResources.OnRaidOpponentChanged(cost, changeKingdomCost.amount);
	}

	public void OnBattleEnded(float secondsLeft) {
        trackingApi.TraceEvent("Raid:PVP:EndBattle", Mathf.Floor(secondsLeft));
	}

	private void OnPVPRaidCompleted(float stars, float secondsLeft, float honor) {
        this.TrackResults(TrackerForRaidPVP.EVENT_NAME_PREFIX_FOR_PVP, stars, Mathf.Floor(secondsLeft), honor);
	}

	private void OnResourcesEarned(string resourceType, float amount) {
		// Zero or negative amounts send no per-resource event.
		if (amount>0){
			trackingApi.TraceEvent("Raid:PVP:Complete:" + resourceType, amount);
		}
	}

	private void OnEggStolen(string eggType) {
		trackingApi.TraceEvent("Raid:PVP:Complete:EggStolen:" + eggType, 1);
	}

	private void TrackResourcesEarned(List<ResourceAmount> stolenResources) {
		TrackerForResources trackerForResources = new TrackerForResources(Locator.TrackingAPI);
		foreach (ResourceAmount rA in stolenResources) {
            string resourceName = GlobalParams.Instance.GameInfo.GetResourceName (rA.resourceType);
			OnResourcesEarned(resourceName , rA.amount);
			// RaidResourcesEarned runs for every resource, including zero amounts that the
			// filtered event above skips.
			trackerForResources.RaidResourcesEarned(resourceName, rA.amount, TrackerForRaidPVP.EVENT_PREFIX);
		}
	}

	public void OnBattleEndedResults(RaidResults raidResults, int awardedStars, float timeLeftInSeconds) {
		// Only a win sends the completion summary; a loss sends only the honor change.
		if (raidResults.HasWon) {
            this.OnWonBattle(raidResults);
            this.OnPVPRaidCompleted(awardedStars, timeLeftInSeconds, raidResults.HonorGained);
		} else {
            this.OnLostBattle(raidResults);
		}
	}

	public void Chest (IChestForUI chestForUI, int level) {
        // This uses the injected API, unlike the resource trackers built on Locator.TrackingAPI.
        TrackerForResources trackerForResources = new TrackerForResources(this.trackingApi);

		foreach (ResourceAmount resource in chestForUI.ChestResources) {
            string type = GlobalParams.Instance.GameInfo.GetResourceName (resource.resourceType);
			float amount = resource.amount;
			trackerForResources.Chest(type, level, amount);
		}
	}

	private void OnLostBattle(RaidResults information) {
		TrackerForResources trackerForResources = new TrackerForResources(this.trackingApi);
		// The sign is flipped: a HonorGained of -15 is reported as 15.
		float honorLost = -information.HonorGained; 
		trackerForResources.RaidLost (honorLost);
	}

	private void OnWonBattle(RaidResults information) { 
		List <ResourceAmount> stolenAvailableResources = information.StolenAvailableResources;
		List <EggData> stolenEggs = information.StolenEggs;
        TrackHonorEarned(information);
        this.OnResourcesStolen(stolenAvailableResources, stolenEggs);
	}

	private static void TrackHonorEarned(RaidResults information) {
		TrackerForResources trackingForResources = new TrackerForResources(Locator.TrackingAPI);
		// Honor goes through the same resource-earned path as stolen resources, under the PVPWon
		// prefix.
		trackingForResources.RaidResourcesEarned("Honor", information.HonorGained, EVENT_PREFIX);
	}

	private void OnResourcesStolen(List<ResourceAmount> stolenAvailableResources, List<EggData> stolenEggsTypes) {
		this.TrackResourcesEarned(stolenAvailableResources);
		foreach (EggData eggData in stolenEggsTypes) {
			// Each stolen egg sends its own event with value 1, named by the egg type.
			this.OnEggStolen(eggData.Type.ToString ());
		}
	}
}
