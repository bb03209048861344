/// <summary>
/// A building that can be boosted for a while, to work faster.
/// </summary>
public interface IBoostable
{
	bool IsBoosting { get; }

	/// <summary>
	/// Seconds the running boost has left.
	/// </summary>
	int BoostRemainingTime { get; }

	/// <summary>
	/// What a boost costs; null when the building is boosted by other means.
	/// </summary>
	ResourceAmount BoostResourceCost { get; }

	string BoostPopUpDescLocalizationKey { get; }

	void AttemptBoost();

	void CancelBoost();
}
