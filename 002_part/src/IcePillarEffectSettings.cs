/*
 * Inspector-assigned particle prefabs for the ice pillar: the slowdown shown on newly slowed
 * troops, the frozen effect from the final explosion, and the explosion itself spawned at the
 * pillar when it dies.
 */
using UnityEngine;

public class IcePillarEffectSettings : ArmedBuildingEffectSettings
{
    [SerializeField]
    private ParticleSystem dragonSlowDownParticlePrefab;

    [SerializeField]
    private ParticleSystem dragonFrozenParticlePrefab;

    [SerializeField]
    private ParticleSystem finalExplosionPaticlePrefab;

    public ParticleSystem DragonSlowDownParticlePrefab
    {
        get { return dragonSlowDownParticlePrefab; }
    }

    public ParticleSystem DragonFrozenParticlePrefab
    {
        get { return dragonFrozenParticlePrefab; }
    }

    public ParticleSystem FinalExplosionPaticlePrefab
    {
        get { return finalExplosionPaticlePrefab; }
    }
}
