/*
 * Declares what a raid reports for its replay. Each call names the element by its string id and
 * adds what playback needs to redo the event, such as a spawn's position, level and subtype, a
 * move's destination and target, or an ability's start time. RecordRaidEnd alone names no element.
 */
using UnityEngine;

/// <summary>
/// Takes the events of a raid as they happen, to be played back as a replay. Times are raid times
/// in seconds.
/// </summary>
public interface IReplayEventRecorder
{
    float CurrentRecordTime { get; }

    void RecordReceivedDamage(string elementId, int damageMagnitude);
    /// <summary>
    /// Dragons carry more than troops: besides level and subtype, their current type, family and
    /// maximum hit points.
    /// </summary>
    void RecordSpawnDragon(string elementId, Vector3 position, int level, int subTypeAsInt, int currentType, int family, int maxHitPoints);
    void RecordSpawnTroop(string elementId, Vector3 position, int level, int subTypeAsInt);
    void RecordMoveTroop(string elementId, Vector3 destination, Vector3 targetPosition, float lastRecordTime, bool canAttack);
    void RecordRecoverHealth(string elementId, int recoverHealth, bool isAutoHeal);
    void RecordMoveDragon(string elementId, Vector3 destination, Vector3 targetPosition, float lastRecordTime, MoveTroopType moveType);
    void RecordFireBreath(string elementId, Vector3 targetPosition, float startTime);
    void RecordRecoverElvenTeleport(string elementId, Vector3 position);
    void RecordShowCriticalMessage(string elementId);
    void RecordPaladinHealAbility(string elementId, float startTime);
    void RecordUnicornDisableBuildingAbility(string elementId, float startTime);
    void RecordDefenseBuildingWithSingleTarget(string elementId, string targetId);
    void RecordDisableBuilding(string elementId, float startTime);
    void RecordDragonSkill(string elementId, float startTime);
    void RecordRaidEnd();
}
