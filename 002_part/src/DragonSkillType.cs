/// <summary>
/// The kinds of skill a dragon has; None is 0, the default.
/// </summary>
public enum DragonSkillType
{
	None,
	Firebreath,
	Spell
}
