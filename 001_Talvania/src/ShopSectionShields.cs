using System.Collections.Generic;

/// <summary>
/// The shop's section of shields, listed from shortest to longest as the game gives them.
/// </summary>
public abstract class ShopSectionShields : ShopSection
{
	/// <summary>
	/// The shields the section shows; empty until the game has them.
	/// </summary>
	protected List<ShopDataForShield> shields = new List<ShopDataForShield>();

	/// <summary>
	/// Null while the game has no shields to offer.
	/// </summary>
	protected abstract List<ShopDataForShield> GetShieldList();

	void Start()
	{
		InitializeList();
	}

	protected override void InitializeList()
	{
		List<ShopDataForShield> shieldList = GetShieldList();
		shields = shieldList != null ? shieldList : new List<ShopDataForShield>();
	}
}
