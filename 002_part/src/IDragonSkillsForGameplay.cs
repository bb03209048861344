/// <summary>
/// What the skills, the spells and the tutorial ask of a dragon's skills.
/// </summary>
public interface IDragonSkillsForGameplay
{
	bool HasActiveSkill { get; }

	bool IsSkillActive(DragonSkill skill);

	bool IsSkillActive(DragonSkillType skillType);

	void DeactivateSkill(DragonSkillType skillType);

	void CancelSpellCooldown();
}
