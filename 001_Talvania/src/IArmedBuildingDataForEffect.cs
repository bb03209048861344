using UnityEngine;

/// <summary>
/// What an armed building's effect reads from its building: where it is, where it aims, whom it
/// targets and how hard it hits.
/// </summary>
public interface IArmedBuildingDataForEffect
{
    Vector3 Position { get; }

    Quaternion RotationForEffect { get; }

    AudioSource Audio { get; }

    Faction RivalFaction { get; }

    int ProducedDamage { get; }

    IDamageProducer DamageProducer { get; }

    IArmedBuildingTargetSelectorForEffects TargetSelectorForEffects { get; }
}
