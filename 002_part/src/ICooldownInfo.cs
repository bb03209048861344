/// <summary>
/// How far a skill is from being ready again.
/// </summary>
public interface ICooldownInfo
{
	/// <summary>
	/// Zero or below once the skill is ready.
	/// </summary>
	float CooldownTimeLeft { get; }

	float CooldownDuration { get; }
}
