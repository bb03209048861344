using System;
using UnityEngine;

/// <summary>
/// The shop's section of resources and in-app purchase packages: the town's resources, bought with
/// the resource that buys resources once the player confirms, in the shares of their capacity that
/// fit, and the store's packages. On Android it also offers an extra item, the game's way to get
/// funds for free. The list is made again each time the shop opens and after each purchase, so it
/// follows the free space.
/// </summary>
public abstract class ShopSectionResources : ShopSection
{
	[SerializeField]
	private UIButtonBase extraItemButton;
	[SerializeField]
	private ShopItem itemPrefab;

	/// <summary>
	/// Null when the game has no extra item.
	/// </summary>
	protected abstract UIShopInAppPurchaseDictionaryElementBase ExtraItemForAndroid { get; }

	private Shop Shop
	{
		get { return GetComponentInParent<Shop>(); }
	}

	protected override void Awake()
	{
		base.Awake();
		extraItemButton.Pressed += OnExtraItemButtonPressed;
	}

	private void OnEnable()
	{
		InitializeList();
	}

	/// <summary>
	/// The extra item shows only on Android, and only when the game has one.
	/// </summary>
	protected override void InitializeList()
	{
		bool showExtraItem = Application.platform == RuntimePlatform.Android && ExtraItemForAndroid != null;
		extraItemButton.gameObject.SetActive(showExtraItem);

		list.ClearList(true);
		foreach (ShopButtonDataForTownResource data in ShopHelpers.GetTownResourcesList(GlobalParams.Instance.PercentagesToFillResourcesInShop))
		{
			ShopItem item = AddItem(GetName(data.offeredResource.resourceType, data.offeredResource.amount), UITools.GetReadableNumber(data.cost.amount),
				() => PreEditionOperationValidator.ValidatePurchase(data.offeredResource, data.cost, InitializeList, null, null));
			Shop.SetTownResourceItem(data, item.OnPreviewLoaded, null, item.Preloader);
		}
		foreach (UIShopInAppPurchaseDictionaryElementBase package in Shop.InAppPurchasePackages)
		{
			ShopItem item = AddItem(GetName(package.ResourceType, package.givenAmount), package.price, () => Purchase(package.ProductID));
			Shop.GetInAppPurchasePackagePreview(package.textureName, item.OnPreviewLoaded, null, item.Preloader);
		}
	}

	private ShopItem AddItem(string name, string price, Action onPressed)
	{
		ShopItem item = Instantiate(itemPrefab) as ShopItem;
		list.AddItem(item.gameObject);
		item.SetUp(name, price);
		item.Pressed += pressed => onPressed();
		return item;
	}

	private string GetName(int resourceType, int amount)
	{
		return Locator.ReadableNameProvider.GetResourceNameForUI(resourceType) + " " + UITools.GetReadableNumber(amount);
	}

	/// <summary>
	/// When the store can't be asked, the player is told that the device can't buy.
	/// </summary>
	private void Purchase(int productID)
	{
		if (!Shop.Purchase(productID))
		{
			Locator.PopUp.Show(Locator.Messages.DisabledDevice);
		}
	}

	private void OnExtraItemButtonPressed(IPressable button)
	{
		OnExtraItemPressed();
	}

	/// <summary>
	/// The game's section opens what the extra item offers.
	/// </summary>
	protected virtual void OnExtraItemPressed()
	{
	}
}
