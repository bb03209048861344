/*
 * Shield section that lists dragon sentries from store data; buying one starts its cooldown.
 */
using System.Collections.Generic;

public class ShopSectionDragonSentry : ShopSectionShields
{
	protected override List<ShopDataForShield> GetShieldList()
	{
		if (DragonGlobalParams.Instance.StoreData != null)
		{
			return DragonGlobalParams.Instance.StoreData.DragonSentries;
		}

		// Null while store data is not loaded.
		return null;
	}

	protected override void OnShieldPurchased(ShopDataForShield shield)
	{
		DragonGlobalParams.Instance.StoreData.StartDragonSentryCooldown(shield.shieldID);
	}
}
