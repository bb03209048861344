/*
 * Lets an ability steer the troop along its path, check whether it is dead, read its position,
 * faction and health, restore health by a percentage, and start or stop looped sounds.
 */
using UnityEngine;

/// <summary>
/// The ground troop as its abilities see it.
/// </summary>
public interface IGroundTroopForAbilities
{
    IPathFindingForTroopAbility PathFinding { get; }

    GroundTroopAbility ActiveAbility { get; }

    bool IsDead { get; }

    Vector3 Position { get; }

    Faction Faction { get; }

    IDamageProducer DamageProducer { get; }

    float HealthPct { get; }

    Transform MyTransform { get; }

    void RecoverHealthPct(int recoveredHealthPct);

    void PlayLoopedSound(AudioClip clip);

    void StopLoopedSound(AudioClip clip);
}
