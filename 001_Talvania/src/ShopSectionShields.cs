using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop's section of shields, listed from shortest to longest as the game gives them. A shield
/// is bought when its cooldown is over and the town holds its cost; the list is made again each
/// time the shop opens.
/// </summary>
public abstract class ShopSectionShields : ShopSection
{
	[SerializeField]
	private ShopItem itemPrefab;

	/// <summary>
	/// The shields the section shows; empty until the game has them.
	/// </summary>
	protected List<ShopDataForShield> shields = new List<ShopDataForShield>();

	/// <summary>
	/// Null while the game has no shields to offer.
	/// </summary>
	protected abstract List<ShopDataForShield> GetShieldList();

	private void OnEnable()
	{
		InitializeList();
	}

	protected override void InitializeList()
	{
		List<ShopDataForShield> shieldList = GetShieldList();
		shields = shieldList != null ? shieldList : new List<ShopDataForShield>();

		list.ClearList(true);
		foreach (ShopDataForShield shield in shields)
		{
			ShopItem item = Instantiate(itemPrefab) as ShopItem;
			list.AddItem(item.gameObject);
			item.SetUp(UITools.SecondsToLocalizedString((int)shield.shieldDuration, true), UITools.GetReadableNumber(shield.cost.amount));
			item.Pressed += pressed => Purchase(shield);
		}
	}

	/// <summary>
	/// The shield is paid and reported, and its cooldown starts.
	/// </summary>
	private void Purchase(ShopDataForShield shield)
	{
		ResourceContainer resources = TownManager.Instance.MyTownResources;
		int amount = resources.GetAmount(shield.cost.resourceType);
		if (new ShieldValidator().ValidatePurchase(shield.timeGate.IsActive, amount, shield.cost.amount) == Availability.OK)
		{
			resources.SetAmount(shield.cost.resourceType, amount - shield.cost.amount);
			Locator.Transactions.EnqueueTransaction(Locator.TransactionFactory.GetBuyShieldTransaction(shield.shieldID));
			OnShieldPurchased(shield);
		}
	}

	protected abstract void OnShieldPurchased(ShopDataForShield shield);
}
