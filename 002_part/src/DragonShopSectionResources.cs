/// <summary>
/// Resources section that uses the shop's FreeFunds entry as its extra item and opens the platform
/// offerwall when that item is pressed.
/// </summary>
public class DragonShopSectionResources : ShopSectionResources
{
	protected override UIShopInAppPurchaseDictionaryElementBase ExtraItemForAndroid
	{
		get { return Locator.UIForMyTown.Shop.FreeFunds; }
	}

	protected override void OnExtraItemPressed()
	{
		base.OnExtraItemPressed();
		RalratiaManager.Instance.Platform.ShowOfferwall();
	}
}
