/*
 * Serializable holder that pairs a particle prefab with an audio clip for each of iron, lumber and
 * brightsteel.
 */
using System;
using UnityEngine;

[Serializable]
public class CollectResourceAssets
{
	public ParticleSystem ironParticlePrefab;
	public AudioClip ironSound;
	public ParticleSystem lumberParticlePrefab;
	public AudioClip lumberSound;
	public ParticleSystem brightsteelParticlePrefab;
	public AudioClip brightsteelSound;
}
