/// <summary>
/// What the raid's HUD shows of a dragon's skills.
/// </summary>
public interface IDragonSkillsForHUD
{
	float FirebreathOverheatPct { get; }

	ICooldownInfo FirebreathCooldownInfo { get; }

	ICooldownInfo SpellCooldownInfo { get; }
}
