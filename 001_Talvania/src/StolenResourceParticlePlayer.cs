/*
 * Makes one particle system for each resource type whose prefab exists, places it under the given
 * parent at the offset, and keeps it stopped until Play starts all of them together; calling
 * InstantiateParticles again adds to the systems already kept.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the stolen-resource particles of a building, one system per type it holds, each time it
/// is robbed.
/// </summary>
[Serializable]
public class StolenResourceParticlePlayer
{
    [SerializeField]
    private Vector3 offset = new Vector3(0, 2, 0);

    private List<ParticleSystem> particles = new List<ParticleSystem>();

    public void InstantiateParticles(IStealResourceEffects effects, List<int> resourceTypes, Transform parent)
    {
        // Without effects no system is made, so Play does nothing.
        if (effects == null)
        {
            return;
        }
        foreach (int resourceType in resourceTypes)
        {
            ParticleSystem prefab = effects.GetParticlePrefab(resourceType);
            if (prefab != null)
            {
                ParticleSystem instance = (ParticleSystem)UnityEngine.Object.Instantiate(prefab);
                instance.transform.parent = parent;
                instance.transform.localPosition = offset;
                // Stopped so it waits for Play.
                instance.Stop();
                particles.Add(instance);
            }
        }
    }

    public void Play()
    {
        foreach (ParticleSystem system in particles)
        {
            system.Play();
        }
    }
}
