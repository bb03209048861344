/*
 * Supplies the shop's configured data and purchase handling: it matches building subtypes, town
 * resources and in-app products to entries set in the inspector, loads their preview textures
 * through the asset loader, and passes purchases to the IAP manager. On Awake it subscribes to
 * purchase results and calls LoadProductsData. That method applies store prices and amounts once
 * products and store data are available; otherwise it schedules RequestIAPProducts to run after
 * RetryRequestProductsIntervalTimeInSeconds. Either request outcome removes the product-list
 * listeners and then reloads or reschedules, so the cycle repeats until products load. A
 * successful non-special purchase goes to DragonShopUtils, which confirms it and calls back
 * TrackerResourceEarned.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class DragonShop : Shop
{
	/// <summary>
	/// Entry returned by FreeFunds, which DragonShopSectionResources reads through
	/// Locator.UIForMyTown.Shop.
	/// </summary>
	[SerializeField] private UIShopInAppPurchaseDictionaryElement freeFunds;
	[SerializeField] List<UIShopBuildingDictionaryElement> dictionaryForBuildings;
	[SerializeField] List<UIShopTownResourceDictionaryElement> dictionaryForTownResources;
	[SerializeField] List<UIShopInAppPurchaseDictionaryElement> dictionaryForInAppPurchases;
	/// <summary>
	/// Delay before each product request retry, both when products are not yet loaded and after a
	/// failed request.
	/// </summary>
	[SerializeField] private float RetryRequestProductsIntervalTimeInSeconds = 60f;
	/// <summary>
	/// Read by GetOrderBuildingsInShop; several entries with the same category are concatenated in
	/// list order.
	/// </summary>
	[SerializeField] private List<OrderBuildingsInShop> orderBuildingsInShop = new List<OrderBuildingsInShop>();
	
    public override UIShopInAppPurchaseDictionaryElementBase FreeFunds
    {
        get { return freeFunds;}
    }
	
	public override List<UIShopInAppPurchaseDictionaryElementBase> InAppPurchasePackages
	{
		get
		{
			// A new list is built on each read, so callers can change it without affecting the
			// serialized list, although the elements themselves are shared.
			var list = new List<UIShopInAppPurchaseDictionaryElementBase>();
			foreach (var value in dictionaryForInAppPurchases)
			{
				list.Add(value);
			}
			
			return list;
		}
	}
	
	/// <summary>
	/// Set only by LoadProductsData after prices have been applied, and never reset.
	/// </summary>
	private bool areProductsLoaded = false;
	
	public override bool AreProductsLoaded
	{
		get { return areProductsLoaded; }
	}
	
	protected override void Awake()
	{
		// Subscribed before LoadProductsData, which calls ValidatePedingPurchases, so purchase
		// events raised during validation can reach this shop.
		IAPManager.Instance.IAPPlatform.PurchaseSuccessful += OnPurchaseSuccessful;
		IAPManager.Instance.IAPPlatform.PurchaseFailed += OnPurchaseFailed;
		
		base.Awake();
		LoadProductsData();
	}
	
	protected override void OnDestroy()
	{
		IAPManager.Instance.IAPPlatform.PurchaseSuccessful -= OnPurchaseSuccessful;
		IAPManager.Instance.IAPPlatform.PurchaseFailed -= OnPurchaseFailed;
		
		// Product-list listeners are attached only while a request is pending, so they are removed
		// here only when products never finished loading.
		if(!IAPManager.Instance.AreProductsLoaded)
		{
			RemoveProductListEventListeners();
		}
		
		base.OnDestroy();
	}
	
	public void LoadProductsData()
	{
		// The (bool) cast uses the type's conversion to bool to test that the instance exists
		// before StoreData is read.
		if(IAPManager.Instance.AreProductsLoaded && (bool)DragonGlobalParams.Instance 
								   && DragonGlobalParams.Instance.StoreData != null)
		{
			var product = IAPManager.Instance.IAPPlatform.Products;
			foreach(var package in product)
			{
				// Matches on the integer value of productIdentifier; products without an inspector
				// entry are skipped.
				var productView = GetIAPProduct((int)package.productIdentifier);
				if(productView != null)
				{
					productView.price = package.formattedPrice;
					// Writes into the shared serialized entry, so InAppPurchasePackages and
					// GetIAPProduct later return the filled price and amount.
					productView.givenAmount = DragonGlobalParams.Instance.StoreData.GetProductAmount(package.productIdentifier);
				}
			}
			
			// Pending purchases are validated only after prices have been applied.
			IAPManager.Instance.IAPPlatform.ValidatePedingPurchases();
			areProductsLoaded = true;
		}
		else
		{
			// Unity's Invoke calls RequestIAPProducts by name once the interval has passed.
			Invoke(Helpers.NameOf(RequestIAPProducts), RetryRequestProductsIntervalTimeInSeconds);
		}
	}
	
	public override void GetNormalBuildingPreviewImage(int subtype, Action<Texture2D, object> callback, object paramToCallback, object preloader)
	{
		// An unknown subtype returns null after a logged warning; nothing is loaded and callback
		// is never called.
		UIShopBuildingDictionaryElement data = GetBuildingData((BuildingSubtype)subtype);
		
        if (data != null)
		{
			// The preloader is hidden at once only when the texture is already cached; otherwise
			// it is left as it is here.
			if (Locator.AssetLoader.IsAssetCached(data.textureName))
			{
				HidePreloader(preloader);
			}

			Locator.AssetLoader.LoadTexture(data.textureName, callback, paramToCallback);
		}
    }
	
	public override void GetSmallBuildingPreviewImage(int subtype, Action<Texture2D, object> callback, object paramToCallback, object preloader)
	{
		UIShopBuildingDictionaryElement data = GetBuildingData((BuildingSubtype)subtype);
		
        if (data != null)
		{
			// An empty small texture name only produces a warning; loading is still attempted with
			// that name.
			if (string.IsNullOrEmpty(data.smallTextureName))
			{
				Debug.LogWarning("Small preview image not set for " + (BuildingSubtype)subtype);
			}
			
			if (Locator.AssetLoader.IsAssetCached(data.smallTextureName))
			{
				HidePreloader(preloader);
			}

			Locator.AssetLoader.LoadTexture(data.smallTextureName, callback, paramToCallback);
		}
	}
	
	private UIShopBuildingDictionaryElement GetBuildingData(BuildingSubtype subtype)
	{
		// Linear search in which the first entry with a matching subtype wins.
		var foundValue = dictionaryForBuildings.Find(d => d.type == subtype);
		if (foundValue == null)
		{
			Debug.LogWarning("Building data for shop not found for " + subtype);
		}
		
		return foundValue;
	}
	
	public override List<int> GetOrderBuildingsInShop(ShopCategory Category)
	{
		// Example: entries (A: x, y), (B: z), (A: w) return x, y, w for A. If no entry matches,
		// the list is empty.
		var CategoriesConfig = new List<int>();
		foreach (OrderBuildingsInShop category in orderBuildingsInShop)
		{
			if (Category == category.ShopCategory)
			{
				foreach (var subtype in category.ListOrderBuildingsSubtypes)
				{
					CategoriesConfig.Add((int)subtype);
				}
			}
		}
		
		return CategoriesConfig;
	}
	
	public override void SetTownResourceItem(ShopButtonDataForTownResource data,	Action<Texture2D, 
	                                         object> callback, object paramToCallback, object preloader)
	{
		// Fill percentage and full flag are copied onto each entry, but a texture is loaded only
		// for the entry whose Type matches the offered resource.
		foreach(UIShopTownResourceDictionaryElement value in dictionaryForTownResources)
		{
			value.percentage = data.fillPercentage;
			value.isFullFill = data.isFullFill;
			if (value.Type == data.offeredResource.resourceType)
			{
				if (Locator.AssetLoader.IsAssetCached(value.PreviewImage))
				{
					HidePreloader(preloader);
				}
				
				Locator.AssetLoader.LoadTexture(value.PreviewImage, callback, paramToCallback);
			}
		}
	}

	public override void GetInAppPurchasePackagePreview(string textureName, Action<Texture2D, object> callback, 
	                                                    object paramToCallback, object preloader)
	{
		if (Locator.AssetLoader.IsAssetCached(textureName))
		{
			HidePreloader(preloader);
		}
		
		Locator.AssetLoader.LoadTexture(textureName, callback, paramToCallback);
	}
	
	public override UIShopInAppPurchaseDictionaryElementBase GetIAPProduct(int productID)
	{
		// Returns the first entry with the given ProductID, or null; LoadProductsData relies on
		// null to skip unknown products.
		foreach(UIShopInAppPurchaseDictionaryElement component in dictionaryForInAppPurchases)
		{
			if (component.ProductID == productID)
			{
				return component;
			}
		}
		
		return null;
	}

    public override bool Purchase(int productID)
    {
		IAPProductID id = (IAPProductID)productID;
		
		// Only product IDs below 9 are bought here, and only while RalratiaManager allows
		// purchases. Otherwise returns false without contacting the store.
		if ((int)id < 9 && RalratiaManager.Instance.CanPurchase)
		{
			return IAPManager.Instance.PurchaseProduct(id);
		}
		
		return false;
    }

	private void OnPurchaseSuccessful(IAPProductID productId, int quantity, IAPPlatformID platformID, Hashtable transactionData)
	{
		// SpecialShop handles the negated case, so special packages are completed there instead.
		if (!IAPManager.Instance.IAPPlatform.IsSpecialPackage(productId))
		{
			Debug.Log("OnPurchaseSuccessfulSpecial: " + productId);
		    // GlobalParams.Instance is passed as the MonoBehaviour that runs the confirmation
		    // service.
		    var utils = new DragonShopUtils(GlobalParams.Instance, new AddAmberService(), transactionData);
		    utils.CompletePurchase(TrackerResourceEarned);
		}
	}
	
	private void TrackEarnedAmber(string package, float amount)
	{
		// The resource name is taken from GameInfo by a fixed index, and the amount is reported as
		// an earned purchase.
		var resource = GlobalParams.Instance.GameInfo.GetResourceName(3);
		var tracker = new TrackerForResources(Locator.TrackingAPI);
		tracker.EarnedBuyAmber(resource, package, amount);
	}

	private void OnPurchaseFailed(IAPPlatformID platformID, string error)
    {
		// The store name fills the body of the store error pop-up; the error text is not shown.
		string[] bodyParams = new string[] {IAPManager.Instance.IAPPlatform.StoreName};
		Locator.PopUp.ShowNative(Locator.Messages.StoreError, bodyParams, null);
    }

	private void TrackerResourceEarned(string packageName, IAPProductID productID)
	{
		// Tracks the enum name of productID as the package, with the amount looked up in store
		// data.
		var amount = DragonGlobalParams.Instance.StoreData.GetProductAmount(productID);
		TrackEarnedAmber(productID.ToString(), amount);
	}

	private void OnProductListReceived(IAPPlatformID platform)
	{
		// Listeners are removed before reloading, so a later request starts with a single
		// subscription.
		RemoveProductListEventListeners();
		LoadProductsData();
	}

	private void OnProductListRequestFailed(IAPPlatformID platform, string error)
	{
		RemoveProductListEventListeners();
		// Schedules another request after the interval; the cycle continues until a product list
		// arrives.
		Invoke(Helpers.NameOf(RequestIAPProducts), RetryRequestProductsIntervalTimeInSeconds);
	}

	private void RemoveProductListEventListeners()
	{
		IAPManager.Instance.IAPPlatform.ProductListReceived -= OnProductListReceived;
		IAPManager.Instance.IAPPlatform.ProductListRequestFailed -= OnProductListRequestFailed;
	}

	private void RequestIAPProducts()
	{
		// Subscribes before requesting, so a result raised during RequestAllProductData is not
		// missed.
		IAPManager.Instance.IAPPlatform.ProductListReceived += OnProductListReceived;
		IAPManager.Instance.IAPPlatform.ProductListRequestFailed += OnProductListRequestFailed;
		IAPManager.Instance.IAPPlatform.RequestAllProductData();
	}
}
