using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The town's shop window. It opens on a category and tells its listeners which category the player
/// picked; the town's interface hears when its content is shown or hidden. The buildings that the
/// player may build, or build more of, since their category was last opened are the new products.
/// The game's shop gives the buildings' order and previews and the store's packages.
/// </summary>
public abstract class Shop : UIPopUpBase, IShop
{
	private const string READ_PRODUCTS_KEY = "ShopReadProducts";
	private const char PRODUCT_SEPARATOR = ';';
	private const char QUANTITY_SEPARATOR = ':';

	public event Action<ShopCategory> CategorySelected;

	private Action onClose;

	/// <summary>
	/// For each building subtype, how many of it the player could build when its category was last
	/// opened.
	/// </summary>
	private Dictionary<int, int> readQuantities;

	private Dictionary<int, int> ReadQuantities
	{
		get
		{
			if (readQuantities == null)
			{
				readQuantities = LoadReadQuantities();
			}
			return readQuantities;
		}
	}

	public override bool IsVisible
	{
		get { return base.IsVisible; }
		set
		{
			base.IsVisible = value;
			Locator.UIForMyTown.OnShopContentVisibilityChanged(value);
		}
	}

	/// <summary>
	/// The shop starts closed, without telling the town's interface.
	/// </summary>
	protected override void InitializeComponents()
	{
		base.InitializeComponents();
		base.IsVisible = false;
	}

	public int NotReadedNewProducts
	{
		get
		{
			int newProducts = 0;
			foreach (ShopCategory category in Enum.GetValues(typeof(ShopCategory)))
			{
				foreach (ShopButtonDataForBuilding building in ShopHelpers.GetBuildingList(category))
				{
					if (IsAvailable(building) && building.maxBuildableQuantity > GetReadQuantity(building.subtype))
					{
						newProducts++;
					}
				}
			}
			return newProducts;
		}
	}

	public abstract UIShopInAppPurchaseDictionaryElementBase FreeFunds { get; }

	public abstract List<UIShopInAppPurchaseDictionaryElementBase> InAppPurchasePackages { get; }

	public abstract bool AreProductsLoaded { get; }

	public void ShowCategory(ShopCategory category)
	{
		ShowCategory(category, null);
	}

	/// <summary>
	/// onClose runs once, when the shop next closes.
	/// </summary>
	public void ShowCategory(ShopCategory category, Action onClose)
	{
		this.onClose = onClose;
		IsVisible = true;
		MarkAsRead(category);

		if (CategorySelected != null)
		{
			CategorySelected(category);
		}
	}

	public override void Close()
	{
		base.Close();

		if (onClose != null)
		{
			Action callback = onClose;
			onClose = null;
			callback();
		}
	}

	public abstract List<int> GetOrderBuildingsInShop(ShopCategory category);

	public abstract void GetNormalBuildingPreviewImage(int subtype, Action<Texture2D, object> callback, object paramToCallback, object preloader);

	public abstract void GetSmallBuildingPreviewImage(int subtype, Action<Texture2D, object> callback, object paramToCallback, object preloader);

	public abstract void SetTownResourceItem(ShopButtonDataForTownResource data, Action<Texture2D, object> callback, object paramToCallback, object preloader);

	public abstract void GetInAppPurchasePackagePreview(string textureName, Action<Texture2D, object> callback, object paramToCallback, object preloader);

	/// <summary>
	/// Null when the shop has no package for the product.
	/// </summary>
	public abstract UIShopInAppPurchaseDictionaryElementBase GetIAPProduct(int productID);

	/// <summary>
	/// True when the purchase went to the store.
	/// </summary>
	public abstract bool Purchase(int productID);

	/// <summary>
	/// A preview that needs no waiting hides the loading indicator shown for it.
	/// </summary>
	protected void HidePreloader(object preloader)
	{
		IHideable hideable = preloader as IHideable;
		if (hideable != null)
		{
			hideable.IsVisible = false;
		}
	}

	private bool IsAvailable(ShopButtonDataForBuilding building)
	{
		int mainBuildingLevel = MyTownManager.Instance.MainBuilding.BasicBuildingInfo.Level;
		return mainBuildingLevel >= building.requiredMainBuildingLevel;
	}

	private void MarkAsRead(ShopCategory category)
	{
		foreach (ShopButtonDataForBuilding building in ShopHelpers.GetBuildingList(category))
		{
			if (IsAvailable(building) && building.maxBuildableQuantity > GetReadQuantity(building.subtype))
			{
				ReadQuantities[building.subtype] = building.maxBuildableQuantity;
			}
		}
		SaveReadQuantities();
	}

	private int GetReadQuantity(int subtype)
	{
		int quantity;
		return ReadQuantities.TryGetValue(subtype, out quantity) ? quantity : 0;
	}

	private Dictionary<int, int> LoadReadQuantities()
	{
		Dictionary<int, int> quantities = new Dictionary<int, int>();
		string saved = PlayerPrefs.GetString(READ_PRODUCTS_KEY, string.Empty);
		foreach (string product in saved.Split(PRODUCT_SEPARATOR))
		{
			string[] values = product.Split(QUANTITY_SEPARATOR);
			if (values.Length == 2)
			{
				quantities[int.Parse(values[0])] = int.Parse(values[1]);
			}
		}
		return quantities;
	}

	private void SaveReadQuantities()
	{
		List<string> products = new List<string>();
		foreach (KeyValuePair<int, int> product in ReadQuantities)
		{
			products.Add(product.Key.ToString() + QUANTITY_SEPARATOR + product.Value);
		}
		PlayerPrefs.SetString(READ_PRODUCTS_KEY, string.Join(PRODUCT_SEPARATOR.ToString(), products.ToArray()));
		PlayerPrefs.Save();
	}
}
