using UnityEngine;

/// <summary>
/// A particles prefab, its one instance and how many callers use the instance.
/// </summary>
public class ParticlePrefabInstancePair
{
    public ParticleSystem prefab;
    public ParticleSystem instance;
    public int refCounter;
}
