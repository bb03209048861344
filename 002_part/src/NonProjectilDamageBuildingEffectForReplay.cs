/// <summary>
/// Replay armed building effect whose ApplyEffect override does nothing.
/// </summary>
public class NonProjectilDamageBuildingEffectForReplay : ArmedBuildingEffect
{
	protected override void ApplyEffect()
	{
	}
}
