/*
 * Ground-troop media. Heal and death assets come from the serialized settings. One slow-down
 * particle system is created per troop and toggled by the troop's speed modifiers.
 */
using System;
using UnityEngine;

[Serializable]
public class BasicParticlesAndSoundsForGroundTroops : BasicParticlesAndSoundsForTroops
{
	[SerializeField] private ParticleAndSoundReferencesForTroop settings;
	private ParticleSystem slowDownParticles;

	protected override ParticleSystem HealParticlesPrefab { get { return settings.Particles.HealParticlesPrefab; } }
	protected override AudioClip DeathSound { get { return settings.DeathSound; } }

	public override void Initialize(AudioSource myAudioSource, Animation myAnimation, Transform parent)
	{
		base.Initialize(myAudioSource, myAnimation, parent);
		// Created once here, so PlaySlowDownParticles and StopSlowDownParticles need Initialize to
		// have run first.
		slowDownParticles = InstantiateParticles(parent, settings.Particles.SlowDownParticlePrefab);
	}
	public override void SpawnDeathParticles(Transform parent)
	{
		ParticleSystem deathParticles = (ParticleSystem)UnityEngine.Object.Instantiate(settings.Particles.DeathParticlePrefab);
		// Parented one level above the troop asset, so destroying the asset right after this call
		// does not remove the effect.
		deathParticles.transform.parent = parent.parent;
		deathParticles.transform.position = parent.position;
		Helpers.DestroyParticlesAfterFinished(deathParticles);	
	}

	public void PlaySlowDownParticles()
	{
		slowDownParticles.Play();
	}

	public void StopSlowDownParticles()
	{
		slowDownParticles.Stop();
	}
}
