/*
 * Dragon variant of the troop particles and sounds: the heal particles and the death sound come
 * from a serialized dragon settings object, and death particles are never spawned.
 */
using UnityEngine;

[System.Serializable]
public class BasicParticlesAndSoundsForDragons : BasicParticlesAndSoundsForTroops
{
	/// <summary>
	/// Source of the heal particles prefab and death sound used by the overrides below.
	/// </summary>
	[SerializeField] private ParticleAndSoundReferencesForDragon settings;

	// ************* PROPERTIES ************* //

	protected override ParticleSystem HealParticlesPrefab
	{
		get { return settings.HealParticlesPrefab; }
	}

	protected override AudioClip DeathSound
	{
		get { return settings.DeathSound; }
	}

	// ************* METHODS ************* //

	public override void SpawnDeathParticles(Transform parent)
	{
		// Never spawn death particles for dragons
	}
}
