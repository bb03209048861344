/*
 * Runs one dragon's healing timer. SetUp starts the healing gate, or updates its duration, from
 * the damage taken, and schedules a local notification for the same time. CheckTimeGate, polled by
 * the caller, finishes healing once the gate is missing, inactive or expired. Finishing restores
 * maximum hit points, calls the success delegate, and removes the notification.
 */
using UnityEngine;
using System;

public class DragonHealing{
	const string HEAL_COMPLETE_NOTIFICATION_KEY = "PUSH_NOTIFICATION_LOCAL_DRAGON_HEALED";
	TimeGate timeGateHealing;
	/// <summary>
	/// Initialized at construction from the kingdom singleton, so the singleton must already exist
	/// when this object is created.
	/// </summary>
	DragonStatsDataProvider dragonStats = new DragonStatsDataProvider(MyKingdomManagerBase.Instance.DragonDatasForTransactions);

	Action<string> onSuccessHeal;

	string HealNotificationMessage{
		get{
			string dragonName= DragonHelpers.GetLocalizedDragonName(DragonData.Subtype, DragonData.Family);
			string notificationMessage = UITools.GetLocalizedCopy(HEAL_COMPLETE_NOTIFICATION_KEY);
			return UITools.GetFormattedText(notificationMessage, dragonName);
		}
	}

	/// <summary>
	/// Derived from the notification type and the dragon id, so Add in SetUp and Delete in
	/// OnTimeGateFinish address the same notification.
	/// </summary>
	int HealNotificationId{
		get{
			return LocalNotifications.Instance.GetElementNotificationId(LocalNotificationType.HealingCompleteDragon, DragonData.Id);
		}
	}

	public DragonLoadingData DragonData{get;private set;}

	public void SetDelegateOnSuccessHeal(Action<string> onSuccessHeal){
		this.onSuccessHeal = onSuccessHeal;
	}
	
	public void SetUp(DragonLoadingData dragonLoadingData){
		DragonData = dragonLoadingData;
		timeGateHealing = DragonData.GetTimeGate(TimeGateType.Healing);
		int damage = dragonStats.GetDamageTaken(DragonData);

		if(!timeGateHealing.IsActive){
			timeGateHealing.Start(TimeGateType.Healing, (float)DragonSharedHelpers.GetTimeToHeal(damage, DragonData.CurrentType));
		}
		else{
			// An already running gate keeps its start but takes the newly computed duration.
			timeGateHealing.Duration = (float)DragonSharedHelpers.GetTimeToHeal(damage, DragonData.CurrentType);
		}

		// Convert.ToInt32 rounds the heal time to whole seconds for the notification.
		int timeToHeal = Convert.ToInt32(DragonSharedHelpers.GetTimeToHeal(damage, DragonData.CurrentType)); 
		LocalNotifications.Instance.Add(HealNotificationId, HealNotificationMessage, timeToHeal);
	}

	void OnTimeGateFinish(){
		// Fetches the dragon again from the registry by id before ending healing with the maximum
		// hit points for its subtype, level and types.
		DragonLoadingData dragonLoadingData = MyKingdomManagerBase.Instance.DragonInstanceDescriptions.GetLoadingData(DragonData.Id);
		dragonLoadingData.EndHealingTimegate( dragonStats.GetMaxHitPoints(
				dragonLoadingData.Subtype, dragonLoadingData.Level, dragonLoadingData.CurrentType, dragonLoadingData.BaseType
		));
		if(onSuccessHeal != null){
			onSuccessHeal(DragonData.Id);
		}
		LocalNotifications.Instance.Delete(HealNotificationId);
	}

	public void CheckTimeGate(){
		if(timeGateHealing == null || (!timeGateHealing.IsActive) || (timeGateHealing.IsActive && timeGateHealing.RemainingTimeInSeconds <= 0)){
			OnTimeGateFinish();
		}
	}
}
