using UnityEngine;

/// <summary>
/// A dragon in a raid as the defences and the troop interactions see it.
/// </summary>
public interface IAttackableDragon
{
    DragonFamily Family { get; }

    void SetTrapped(ParticleSystem trappedParticles);

    void ReleaseFromTrap();
}
