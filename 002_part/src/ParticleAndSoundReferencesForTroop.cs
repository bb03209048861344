using UnityEngine;

/// <summary>
/// The particles and sounds that all ground troops share in a raid.
/// </summary>
public class ParticleAndSoundReferencesForTroop : ScriptableObject
{
	/// <summary>
	/// The particles a troop shows when it is healed, slowed down or killed.
	/// </summary>
	[System.Serializable]
	public class ParticleReferences
	{
		[SerializeField] private ParticleSystem healParticlesPrefab;
		[SerializeField] private ParticleSystem slowDownParticlePrefab;
		[SerializeField] private ParticleSystem deathParticlePrefab;

		public ParticleSystem HealParticlesPrefab { get { return healParticlesPrefab; } }

		public ParticleSystem SlowDownParticlePrefab { get { return slowDownParticlePrefab; } }

		public ParticleSystem DeathParticlePrefab { get { return deathParticlePrefab; } }
	}

	[SerializeField] private ParticleReferences particles = new ParticleReferences();
	[SerializeField] private AudioClip deathSound;

	public ParticleReferences Particles { get { return particles; } }

	public AudioClip DeathSound { get { return deathSound; } }
}
