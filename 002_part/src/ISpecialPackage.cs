/// <summary>
/// A special package as its popup shows it: its name, picture, content and prices, how long it is
/// still offered, and buying or dismissing it.
/// </summary>
public interface ISpecialPackage
{
	string Name { get; }

	SpecialPackageImageType Type { get; }

	/// <summary>
	/// Null when the package has no amber.
	/// </summary>
	ResourceAmount Amber { get; }

	/// <summary>
	/// Null when the package has no essence.
	/// </summary>
	ResourceAmount Essence { get; }

	string Price { get; }

	string OriginalPrice { get; }

	/// <summary>
	/// Seconds until the offer ends.
	/// </summary>
	int TimeLeft { get; }

	bool CanShowPopUpClose { get; }

	bool IsLastTimeAvailable { get; }

	void Buy();

	void Dismiss();
}
