using UnityEngine;

/// <summary>
/// Settings of the self heal: how often it heals, its looped sound and its particles.
/// </summary>
public class TroopSelfHealAbilitySettings : TroopAbilitySettings
{
    [SerializeField] private float delayHealTime = 0.5f;
    [SerializeField] private AudioClip healSound;
    [SerializeField] private ParticleSystem healParticles;
    [SerializeField] private Vector3 healParticlesPosition;

    public float DelayHealTime { get { return delayHealTime; } }
    public AudioClip HealSound { get { return healSound; } }
    public ParticleSystem HealParticles { get { return healParticles; } }
    public Vector3 HealParticlesPosition { get { return healParticlesPosition; } }
}
