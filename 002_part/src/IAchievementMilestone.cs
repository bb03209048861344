/// <summary>
/// One milestone of an achievement: the mark to reach, the game's reward and the gaming networks'
/// points for it.
/// </summary>
public interface IAchievementMilestone
{
	int Mark { get; }

	ResourceAmount RewardAmount { get; }

	/// <summary>
	/// The milestone's id in Google Play.
	/// </summary>
	string IdentifierGP { get; }

	int RewardInGCPoints { get; }

	int RewardInGPPoints { get; }
}
