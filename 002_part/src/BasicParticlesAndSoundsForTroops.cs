using System;
using UnityEngine;

/// <summary>
/// The particles and sounds every troop in a raid shows: heal particles when healed and a sound
/// when it dies.
/// </summary>
[Serializable]
public abstract class BasicParticlesAndSoundsForTroops
{
    private AudioSource audioSource;
    private ParticleSystem healParticles;

    protected abstract ParticleSystem HealParticlesPrefab { get; }

    protected abstract AudioClip DeathSound { get; }

    public virtual void Initialize(AudioSource myAudioSource, Animation myAnimation, Transform parent)
    {
        audioSource = myAudioSource;
        healParticles = InstantiateParticles(parent, HealParticlesPrefab);
    }

    public abstract void SpawnDeathParticles(Transform parent);

    public void PlayHealParticles()
    {
        if (healParticles != null)
        {
            healParticles.Play();
        }
    }

    public void PlayDeathSound()
    {
        if (DeathSound != null)
        {
            MainConfigBase.Instance.PlayOneShotAudioClip(audioSource, DeathSound);
        }
    }

    /// <summary>
    /// An instance of the prefab at the parent's origin, stopped; null without a prefab.
    /// </summary>
    protected ParticleSystem InstantiateParticles(Transform parent, ParticleSystem prefab)
    {
        if (prefab == null)
        {
            return null;
        }
        ParticleSystem particles = (ParticleSystem)UnityEngine.Object.Instantiate(prefab);
        particles.transform.parent = parent;
        particles.transform.localPosition = Vector3.zero;
        particles.Stop();
        return particles;
    }
}
