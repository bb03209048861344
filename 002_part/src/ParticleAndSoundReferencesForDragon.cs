using UnityEngine;

/// <summary>
/// The particles and sounds that all dragons share in a raid.
/// </summary>
public class ParticleAndSoundReferencesForDragon : ScriptableObject
{
	[SerializeField] private ParticleSystem healParticlesPrefab;
	[SerializeField] private AudioClip deathSound;

	public ParticleSystem HealParticlesPrefab { get { return healParticlesPrefab; } }

	public AudioClip DeathSound { get { return deathSound; } }
}
