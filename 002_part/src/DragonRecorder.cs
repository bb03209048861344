/*
 * Writes a dragon's movements to the enemy town's ReplayEventRecorder, but only while the dragon
 * and EnemyTownManager.Instance both exist. Each record passes the dragon's LastTimeInRecord and
 * then moves it to the recorder's current time, so consecutive records chain their times. Manual
 * moves are throttled to one per 0.5 s. Automatic moves are recorded when a target is checked and
 * once more when the dragon arrives or can't move.
 */
using UnityEngine;

public class DragonRecorder {

	private const float timeToRecord = 0.5f;
	private float empleasedTimeRecord = 0; 
	DragonAtEnemyKingdom parentDragon;
	bool canRecord = false;
	
	public DragonRecorder(DragonAtEnemyKingdom parent) {
		parentDragon = parent;
	}

	private bool IsInSceneForRecord {
		get {
			return  parentDragon != null && EnemyTownManager.Instance != null;
		}
	}

	public void TryRecordManualMovement(MoveTroopType moveType) {
		// Compares against the next allowed Time.time, so calls within 0.5 s of the last recorded
		// one are dropped.
		if(empleasedTimeRecord <= 	Time.time) {
			// Manual records aim 10 units ahead along the dragon's facing, kept at its current
			// height.
			Vector3 newPos = parentDragon.Position + parentDragon.transform.forward * 10f;
			newPos.y = parentDragon.Position.y;
			RecordMovement(parentDragon.Position, newPos, moveType);
			empleasedTimeRecord = Time.time + timeToRecord;
		}
	}

	public void TryRecordAutomaticMovement(bool isInDesiredPosition, bool canMove, Vector3 destination) {
		// canRecord is armed only by CheckAutomaticMovementRecordState, so this records at most
		// once per armed check.
		if(isInDesiredPosition || !canMove) {
			if(canRecord) {
				Vector3 fromPoint = canMove? destination : parentDragon.Position;
				Vector3 targetPoint = GetTargetPosition(fromPoint);

				RecordMovement(fromPoint, targetPoint, MoveTroopType.ATTACK);
				canRecord = false;

			}
		}
	}

	private Vector3 GetTargetPosition(Vector3 destination) {
		if(parentDragon.CurrentTarget == null) {
			Vector3 direction = destination - parentDragon.Position;
			// With no target, the point lies ten offsets beyond destination: a dragon at (0,0,0)
			// with destination (2,0,0) gives (22,0,0).
			return destination + (direction * 10f);			
		} else {
			return parentDragon.CurrentTarget.Position;
		}

	}

	private bool HasPreviusTarget = false;
	public void CheckAutomaticMovementRecordState(Vector3 target) {
		if(!IsInSceneForRecord) {
			return;
		}
		
		// The first call only seeds LastTimeInRecord so later records have a start time; later
		// calls record the move and arm the arrival record.
		if (HasPreviusTarget) {
			RecordMovement(parentDragon.Position, GetTargetPosition(target), MoveTroopType.ATTACK);
			canRecord = true;

		} else {
			HasPreviusTarget = true;
			parentDragon.LastTimeInRecord = EnemyTownManager.Instance.ReplayEventRecorder.CurrentRecordTime;
		}

	}

	public void RecordMovement(MoveTroopType moveType) {
		Vector3 targetPosition = parentDragon.Position + parentDragon.transform.forward * 10f;
		targetPosition.y = parentDragon.Position.y;
		
		RecordMovement(parentDragon.Position, targetPosition, moveType);
	}

	private void RecordMovement(Vector3 destination, Vector3 targetPosition, MoveTroopType moveType) {
		if(IsInSceneForRecord) {
			EnemyTownManager.Instance.ReplayEventRecorder.RecordMoveDragon(parentDragon.ID, destination, targetPosition, parentDragon.LastTimeInRecord, moveType);
			parentDragon.LastTimeInRecord = EnemyTownManager.Instance.ReplayEventRecorder.CurrentRecordTime;
		}
	}
	
}
