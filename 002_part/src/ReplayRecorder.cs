/*
 * Records a raid as a log of timestamped replay events plus a tally of the troops used. Each
 * timestamp comes from the kingdom manager's elapsed seconds, so all of them follow that manager's
 * clock. Each Record method builds one event subclass, fills in its type, time, element id and
 * type-specific data, and passes it to AddEvent, which logs the event and appends it to the log.
 * Events that span a duration take their start time from the caller and their end time from the
 * clock at the moment of the call, while move events take the time the caller passes.
 * RecordRaidEnd stamps the duration and hands the log, the troop tally and the manager to the
 * persistence manager.
 */
using System;
using UnityEngine;
using Talvania.Utils;

[Serializable]
public class ReplayRecorder : IReplayEventRecorder
{
	/// <summary>
	/// Supplies the clock behind every timestamp and is passed along when the replay is saved.
	/// </summary>
	IKingdomManagerForReplayRecorder kingdomManager;

	/// <summary>
	/// Receives every event through AddEvent.
	/// </summary>
	[DataSourceAttribute(DataSourceType.DistributedEvenly)]
	private ReplayLog log = new ReplayLog();
	
	/// <summary>
	/// Holds a count and a level for each spawned troop subtype. Only RecordSpawnTroop feeds it, so
	/// dragons are not counted here.
	/// </summary>
	[DataSourceAttribute(DataSourceType.DistributedEvenly)]
	private ReplayTroopsDescription troopUsed = new ReplayTroopsDescription();
	
	public ReplayRecorder(IKingdomManagerForReplayRecorder kingdomManager)
	{
		this.kingdomManager = kingdomManager;
	}
	
	/// <summary>
	/// Not cached: each event reads the manager's elapsed seconds at the moment it is built.
	/// </summary>
	public float CurrentRecordTime
	{
		get
		{
			return kingdomManager.ElapsedTimeInSeconds;
		}
	}
	
	public void RecordRaidEnd()
	{
		// The duration is the elapsed time at the moment of the call; for example, if the manager
		// reports 93.5 seconds, the log stores 93.5.
		log.DurationInSeconds = kingdomManager.ElapsedTimeInSeconds;
		Locator.ReplaysPersistanceManager.SaveReplay(log, troopUsed, kingdomManager);
		Logger.Log("Raid ended with duration " + log.DurationInSeconds);
	}
	
	public void RecordReceivedDamage(string elementId, int damageMagnitude)
	{
		ReplayEventForElementReceivedDamage receivedDamageEvent = new ReplayEventForElementReceivedDamage();
		receivedDamageEvent.EventType = ReplayEventType.Damage;
		receivedDamageEvent.EventTime = CurrentRecordTime;
		receivedDamageEvent.ElementId = elementId;
		receivedDamageEvent.Magnitude = damageMagnitude;
		AddEvent(receivedDamageEvent);
	}
	
	/// <summary>
	/// Example: spawning three troops of subtype 4 at level 2 raises the count for subtype 4 three
	/// times and passes level 2 to SetLevel for that subtype each time.
	/// </summary>
	void RecordTroopUsed(int level, int subTypeAsInt)
	{
		troopUsed.IncreaseAmount(subTypeAsInt);
		troopUsed.SetLevel(subTypeAsInt, level);
	}
	
	public void RecordSpawnTroop(string  elementId, Vector3 position, int level, int subTypeAsInt)
	{
		ReplayEventForSpawnTroop spawEvent = new ReplayEventForSpawnTroop();
		spawEvent.EventType = ReplayEventType.SpawnTroop;
		spawEvent.EventTime = CurrentRecordTime;
		spawEvent.ElementId = elementId;
		spawEvent.Position = position;
		spawEvent.Level = level;
		spawEvent.SubTypeAsInt = subTypeAsInt;
		RecordTroopUsed(level, subTypeAsInt);
		AddEvent(spawEvent);
	}
	
	/// <summary>
	/// The event spans from the caller's startTime to now; a breath started at 10.0 and recorded at
	/// 12.5 gets an EventTime of 10.0 and an EndTime of 12.5.
	/// </summary>
	public void RecordFireBreath(string elementId, Vector3 targetPosition, float startTime)
	{
		ReplayEventForFireBreathAttack fbEvent = new ReplayEventForFireBreathAttack();
		fbEvent.EventType = ReplayEventType.FireBreath;
		fbEvent.EventTime = startTime;
		fbEvent.ElementId = elementId;
		fbEvent.TargetPosition = targetPosition;
		fbEvent.EndTime = CurrentRecordTime;
		AddEvent(fbEvent);
	}
	
	/// <summary>
	/// Unlike troop spawns, dragon spawns leave the troop tally untouched, and the type and family
	/// arrive already converted to int.
	/// </summary>
	public void RecordSpawnDragon(string elementId, Vector3 position, int level, 
	                              int subTypeAsInt, int currentType, int family, int maxHitPoints)
	{
		ReplayEventForSpawnDragon spawEvent = new ReplayEventForSpawnDragon();
		spawEvent.EventType = ReplayEventType.SpawnDragon;
		spawEvent.EventTime = CurrentRecordTime;
		spawEvent.ElementId = elementId;
		spawEvent.Position = position;
		spawEvent.Level = level;
		spawEvent.SubTypeAsInt = subTypeAsInt;
		spawEvent.CurrentType = currentType;
		spawEvent.Family = family;
		spawEvent.MaxHitPoints = maxHitPoints;
		AddEvent(spawEvent);
	}

	/// <summary>
	/// Stamped with the caller's lastRecordTime rather than the current clock, and the same holds
	/// for RecordMoveDragon.
	/// </summary>
	public void RecordMoveTroop(string elementId, Vector3 destination, Vector3 targetPosition, float lastRecordTime, bool canAttack)
	{
		ReplayEventForMoveTroop moveEvent = new ReplayEventForMoveTroop();
		moveEvent.EventType = ReplayEventType.MoveTroop;
		moveEvent.EventTime = lastRecordTime;
		moveEvent.ElementId = elementId;
		moveEvent.TargetPosition = targetPosition;
		moveEvent.Destination = destination;
		moveEvent.CanAttack = canAttack;
		AddEvent(moveEvent);
	}

	public void RecordMoveDragon(string elementId, Vector3 destination, Vector3 targetPosition, float lastRecordTime, MoveTroopType moveType)
	{
		ReplayEventForMoveDragon moveEvent = new ReplayEventForMoveDragon();
		moveEvent.EventType = ReplayEventType.MoveDragon;
		moveEvent.EventTime = lastRecordTime;
		moveEvent.ElementId = elementId;
		moveEvent.TargetPosition = targetPosition;
		moveEvent.Destination = destination;
		moveEvent.MoveType = moveType;
		AddEvent(moveEvent);
	}
	
	public void RecordRecoverHealth(string elementId, int recoverHealth, bool isAutoHeal)
	{
		ReplayEventForRecoverHealth recoverHealthEvent = new ReplayEventForRecoverHealth();
		recoverHealthEvent.EventType = ReplayEventType.RecoverHealth;
		recoverHealthEvent.EventTime = CurrentRecordTime;
		recoverHealthEvent.ElementId = elementId;
		recoverHealthEvent.RecoveredHealth = recoverHealth;
		recoverHealthEvent.IsAutoHeal = isAutoHeal;
		AddEvent(recoverHealthEvent);
	}

	/// <summary>
	/// Stores the given position with the current time.
	/// </summary>
	public void RecordRecoverElvenTeleport(string elementId, Vector3 position)
	{
		ReplayEventForElvenTeleport recoverHealthEvent = new ReplayEventForElvenTeleport();
		recoverHealthEvent.EventType = ReplayEventType.ElvenTeleport;
		recoverHealthEvent.EventTime = CurrentRecordTime;
		recoverHealthEvent.ElementId = elementId;
		recoverHealthEvent.Position = position;
		AddEvent(recoverHealthEvent);
	}

	public void RecordShowCriticalMessage(string elementId)
	{
		ReplayEventForShowCriticalMessage criticalMessage = new ReplayEventForShowCriticalMessage();
		criticalMessage.EventType = ReplayEventType.ShowCriticalMessage;
		criticalMessage.EventTime = CurrentRecordTime;
		criticalMessage.ElementId = elementId;
		AddEvent(criticalMessage);
	}

	/// <summary>
	/// Uses the same start-to-now span as RecordFireBreath, as do the unicorn, disable-building and
	/// dragon-skill records below.
	/// </summary>
	public void RecordPaladinHealAbility(string elementId, float startTime)
	{
		ReplayEventForPaladinHealAbility healAbility = new ReplayEventForPaladinHealAbility();
		healAbility.EventType = ReplayEventType.PaladinHealAbility;
		healAbility.EventTime = startTime;
		healAbility.ElementId = elementId;
		healAbility.EndTime = CurrentRecordTime;
		AddEvent(healAbility);
	}

	public void RecordUnicornDisableBuildingAbility(string elementId, float startTime)
	{
		ReplayEventForUnicornDisableBuildingAbility disableBuildingAbility = new ReplayEventForUnicornDisableBuildingAbility();
		disableBuildingAbility.EventType = ReplayEventType.UnicornDisableBuilding;
		disableBuildingAbility.EventTime = startTime;
		disableBuildingAbility.ElementId = elementId;
		disableBuildingAbility.EndTime = CurrentRecordTime;
		AddEvent(disableBuildingAbility);
	}
	
	/// <summary>
	/// Links the building's id to the id of its single target at the current time.
	/// </summary>
	public void RecordDefenseBuildingWithSingleTarget(string elementId, string targetId)
	{
		ReplayEventForDefenseBuildingWithSingleTarget singleTargetBuildingEvent = new ReplayEventForDefenseBuildingWithSingleTarget();
		singleTargetBuildingEvent.EventType = ReplayEventType.DefenseBuildingWithSingleTarget;
		singleTargetBuildingEvent.EventTime = CurrentRecordTime;
		singleTargetBuildingEvent.ElementId = elementId;
		singleTargetBuildingEvent.TargetId = targetId;
		AddEvent(singleTargetBuildingEvent);
	}

	public void RecordDisableBuilding(string elementId, float startTime)
	{
		ReplayEventForDesableBuilding disableBuildingEvent = new ReplayEventForDesableBuilding();
		disableBuildingEvent.EventType = ReplayEventType.DisableBuilding;
		disableBuildingEvent.EventTime = startTime;
		disableBuildingEvent.ElementId = elementId;
		disableBuildingEvent.EndTime = CurrentRecordTime;
		AddEvent(disableBuildingEvent);
	}

	public void RecordDragonSkill(string elementId, float startTime)
	{
		ReplayEventForDragonSkill skillEvent = new ReplayEventForDragonSkill();
		skillEvent.EventType = ReplayEventType.DragonSkill;
		skillEvent.EventTime = startTime;
		skillEvent.ElementId = elementId;
		skillEvent.EndTime = CurrentRecordTime;
		AddEvent(skillEvent);
	}
	
	/// <summary>
	/// The single path into the log for every Record method: the event is first written to the
	/// logger through ToString and then appended.
	/// </summary>
	void AddEvent(ReplayEventBase ev)
	{
		Logger.Log("Added event: " + ev.ToString());
		log.AddEvent(ev);
	}
}
