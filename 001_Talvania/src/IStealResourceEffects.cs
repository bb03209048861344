using UnityEngine;

/// <summary>
/// The particles shown when a resource type is stolen from a building.
/// </summary>
public interface IStealResourceEffects
{
    ParticleSystem GetParticlePrefab(int resourceType);
}
