/*
 * Shares one pooled particle instance per prefab among several status users by reference counting.
 * ActivateInstance looks up or creates the prefab's pair, starts the instance only when its count
 * rises from zero, and returns it. Callers hand that instance back to FreeAndStopInstance or
 * FreeAndDeactivateInstance, which stop or hide it only once the count falls back to zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ParticlesForStatusIndication
{
    private List<ParticlePrefabInstancePair> particles = new List<ParticlePrefabInstancePair>();

    public ParticlesForStatusIndication()
    {
    }
    
    public ParticleSystem ActivateInstance(ParticleSystem particlesPrefab, Transform parent)
    {
        var particle = particles.Find(p => p.prefab == particlesPrefab);
        if (particle == null)
        {
            particle = Add(particlesPrefab, parent);
        }
            
        // Pairs are never removed from the list, so a released prefab reactivates its same
        // instance here.
        if (particle.refCounter == 0)
        {       
            particle.instance.gameObject.SetActive(true);
            particle.instance.Play();
        }
        particle.refCounter++;

        return particle.instance;
    }

    private ParticlePrefabInstancePair Add(ParticleSystem particlesPrefab, Transform parent)
    {
        var newPair = new ParticlePrefabInstancePair();
        newPair.prefab = particlesPrefab;
        newPair.instance = (ParticleSystem)TownManager.Instance.ResourcePool.GetInstance(particlesPrefab);
        // A zero local position places the effect at the parent's origin.
        newPair.instance.transform.parent = parent;
        newPair.instance.transform.localPosition = Vector3.zero;

        particles.Add(newPair);
        return newPair;
    }

    public void FreeAndStopInstance(ParticleSystem particleInstance)
    {
        var particle = particles.Find(p => p.instance == particleInstance);
        particle.refCounter--;
        if (particle.refCounter == 0)
            particle.instance.Stop();
    }

    public void FreeAndDeactivateInstance(ParticleSystem particleInstance)
    {
        var particle = particles.Find(p => p.instance == particleInstance);
        particle.refCounter--;
        if (particle.refCounter == 0)
            particle.instance.gameObject.SetActive(false);
    }
}
