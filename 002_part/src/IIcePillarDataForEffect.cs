/// <summary>
/// The level values the ice pillar's effect reads: the slowdown in range and the final explosion.
/// </summary>
public interface IIcePillarDataForEffect
{
    int FreezeSlowDownPct { get; }

    int FinalExplosionDamage { get; }

    float FinalExplosionFreezeTimeInSeconds { get; }
}
