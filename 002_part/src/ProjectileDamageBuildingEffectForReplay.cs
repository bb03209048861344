/// <summary>
/// Replay version of the projectile building effect, adding nothing to its base.
/// </summary>
public class ProjectileDamageBuildingEffectForReplay : ProjectileDamageBuildingEffectBase
{
}
