/*
 * Implements IReplayEventRecorder with members that do nothing, so callers can report damage,
 * spawns, moves, heals, abilities and the raid end while nothing is kept, and the record time
 * stays at zero.
 */
using UnityEngine;

public class DummyReplayEventRecorder : IReplayEventRecorder {
	
	#region IReplayEventRecorder implementation
	
	public float CurrentRecordTime {
		get {
			// Returns a fixed 0 no matter what has been recorded, so repeated reads never advance.
			return 0.0f;
		}
	}

	/// <summary>
	/// Each Record method from here down has an empty body: its arguments, null ids included, are
	/// accepted and dropped.
	/// </summary>
	public void RecordReceivedDamage(string elementId, int damageMagnitude) {}
	public void RecordSpawnDragon(string elementId, Vector3 position, int level, int subTypeAsInt, int currentType, int family, int maxHitPoints) {}
	public void RecordSpawnTroop(string elementId, Vector3 position, int level, int subTypeAsInt) {}
	public void RecordMoveTroop(string elementId, Vector3 destination, Vector3 targetPosition, float lastRecordTime, bool canAttack) {}
	public void RecordRecoverHealth(string elementId, int recoverHealth, bool isAutoHeal) {}
	public void RecordMoveDragon(string elementId, Vector3 destination, Vector3 targetPosition, float lastRecordTime, MoveTroopType moveType) {}
	public void RecordFireBreath(string elementId, Vector3 targetPosition, float startTime) {}
	public void RecordRecoverElvenTeleport(string elementId, Vector3 position) {}
	public void RecordShowCriticalMessage(string elementId) {}
	public void RecordPaladinHealAbility(string elementId, float startTime) {}
	public void RecordUnicornDisableBuildingAbility(string elementId, float startTime) {}
	public void RecordDefenseBuildingWithSingleTarget(string elementId, string targetId) {}
	public void RecordDisableBuilding(string elementId, float startTime) {}
	public void RecordDragonSkill(string elementId, float startTime) {}
	public void RecordRaidEnd() {}

	#endregion

}
