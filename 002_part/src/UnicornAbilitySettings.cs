using UnityEngine;

/// <summary>
/// Particles of the unicorn's disable: one looped on the unicorn, at an offset, and one on its
/// target.
/// </summary>
public class UnicornAbilitySettings : TroopAbilitySettings
{
    [SerializeField] private ParticleSystem prefabLoopedParticlesOnUnicorn;
    [SerializeField] private Vector3 offsetParticlesOnUnicorn;
    [SerializeField] private ParticleSystem prefabForLoopedParticlesOnTarget;

    public ParticleSystem PrefabLoopedParticlesOnUnicorn { get { return prefabLoopedParticlesOnUnicorn; } }
    public Vector3 OffsetParticlesOnUnicorn { get { return offsetParticlesOnUnicorn; } }
    public ParticleSystem PrefabForLoopedParticlesOnTarget { get { return prefabForLoopedParticlesOnTarget; } }
}
