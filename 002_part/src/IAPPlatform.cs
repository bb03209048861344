using System;
using System.Collections;
using System.Collections.Generic;
using Talvania.Utils;
using UnityEngine;

/// <summary>
/// The device's store. The store's billing isn't reachable from this build, so it answers as a
/// store with nothing for sale: the product list can't be had and no purchase is ever paid. A paid
/// purchase stays pending until the game consumes it, so one that was not delivered is reported
/// again when the pending purchases are validated.
/// </summary>
public class IAPPlatform
{
    private const string NO_BILLING = "Billing is not available on this device";
    private const string NOT_PAID = "The purchase was not paid";

    public event Action<IAPPlatformID> ProductListReceived;
    public event Action<IAPPlatformID, string> ProductListRequestFailed;
    public event Action<IAPPlatformID, string> PurchaseFailed;
    public event Action<IAPProductID, int, IAPPlatformID, Hashtable> PurchaseSuccessful;

    private List<IAPProduct> products = new List<IAPProduct>();
    private Dictionary<IAPProductID, Hashtable> pendingPurchases = new Dictionary<IAPProductID, Hashtable>();
    private Hashtable lastTransactionData = new Hashtable();

    public IAPPlatformID PlatformID
    {
        get { return Application.platform == RuntimePlatform.IPhonePlayer ? IAPPlatformID.AppStore : IAPPlatformID.GooglePlay; }
    }

    public string StoreName
    {
        get { return PlatformID == IAPPlatformID.AppStore ? "App Store" : "Google Play"; }
    }

    public bool AreProductsLoaded { get; private set; }

    /// <summary>
    /// The store's products; empty until the store's product list arrives.
    /// </summary>
    public List<IAPProduct> Products
    {
        get { return products; }
    }

    /// <summary>
    /// Answers through ProductListReceived or ProductListRequestFailed.
    /// </summary>
    public void RequestAllProductData()
    {
        Logger.Log("Product list requested from " + StoreName, DebugLogType.FINANCIAL);
        if (AreProductsLoaded)
        {
            if (ProductListReceived != null)
            {
                ProductListReceived(PlatformID);
            }
        }
        else if (ProductListRequestFailed != null)
        {
            ProductListRequestFailed(PlatformID, NO_BILLING);
        }
    }

    /// <summary>
    /// Answers through PurchaseFailed.
    /// </summary>
    public void Purchase(IAPProductID productId)
    {
        Logger.Log("Purchase of product " + (int)productId + " in " + StoreName + ": not paid", DebugLogType.FINANCIAL);
        if (PurchaseFailed != null)
        {
            PurchaseFailed(PlatformID, NOT_PAID);
        }
    }

    /// <summary>
    /// The store's answer with its product list. The device's store isn't here, so only a test
    /// gives one.
    /// </summary>
    public void OnProductListReceived(List<IAPProduct> storeProducts)
    {
        products = storeProducts;
        AreProductsLoaded = true;
        if (ProductListReceived != null)
        {
            ProductListReceived(PlatformID);
        }
    }

    /// <summary>
    /// The store's answer for a paid purchase. The device's store isn't here, so only a test gives
    /// one. The purchase stays pending until it is consumed.
    /// </summary>
    public void OnPurchaseSucceeded(IAPProductID productId, Hashtable transactionData)
    {
        Logger.Log("Purchase of product " + (int)productId + " in " + StoreName + ": paid", DebugLogType.FINANCIAL);
        lastTransactionData = transactionData;
        pendingPurchases[productId] = transactionData;
        if (PurchaseSuccessful != null)
        {
            PurchaseSuccessful(productId, 1, PlatformID, transactionData);
        }
    }

    /// <summary>
    /// Reports again every paid purchase that was not consumed yet.
    /// </summary>
    public void ValidatePedingPurchases()
    {
        foreach (KeyValuePair<IAPProductID, Hashtable> purchase in new List<KeyValuePair<IAPProductID, Hashtable>>(pendingPurchases))
        {
            lastTransactionData = purchase.Value;
            if (PurchaseSuccessful != null)
            {
                PurchaseSuccessful(purchase.Key, 1, PlatformID, purchase.Value);
            }
        }
    }

    /// <summary>
    /// A consumed purchase is delivered, so it is no longer pending and the product can be bought
    /// again.
    /// </summary>
    public void ConsumeProduct(IAPProductID productId)
    {
        Logger.Log("Product " + (int)productId + " consumed", DebugLogType.FINANCIAL);
        pendingPurchases.Remove(productId);
    }

    /// <summary>
    /// The data of the last paid purchase; the store's own product id is under "productIdentifier".
    /// </summary>
    public Hashtable GetLastTransactionData()
    {
        return lastTransactionData;
    }

    /// <summary>
    /// Special packages are the products for which the server's store data gives no amber.
    /// </summary>
    public bool IsSpecialPackage(IAPProductID productId)
    {
        StoreData storeData = DragonGlobalParams.Instance.StoreData;
        return storeData != null && !storeData.Products.Exists(p => p.ProductID == productId);
    }

    /// <summary>
    /// The game's product for the store's product id; -1 when the store has no such product.
    /// </summary>
    public IAPProductID GetIApproductByStringProductID(string storeProductIdentifier)
    {
        IAPProduct product = products.Find(p => p.storeProductIdentifier == storeProductIdentifier);
        return product != null ? product.productIdentifier : (IAPProductID)(-1);
    }

    /// <summary>
    /// The price as a plain number, e.g. "4.99"; "0" for a product the store has not listed.
    /// </summary>
    public string GetPriceStringByPackageID(IAPProductID productId)
    {
        return GetPriceInFloat(productId).ToString();
    }

    public float GetPriceInFloat(IAPProductID productId)
    {
        IAPProduct product = FindProduct(productId);
        return product != null ? product.price : 0;
    }

    /// <summary>
    /// The price with its currency, e.g. "$4.99"; empty for a product the store has not listed.
    /// </summary>
    public string GetCurrencyPrice(IAPProductID productId)
    {
        IAPProduct product = FindProduct(productId);
        return product != null ? product.formattedPrice : string.Empty;
    }

    /// <summary>
    /// The price before a discount in percent: $3.00 with a discount of 25 gives "$4.00".
    /// </summary>
    public string GetPriceWithoutDiscount(IAPProductID productId, int discount)
    {
        IAPProduct product = FindProduct(productId);
        if (product == null)
        {
            return string.Empty;
        }
        float originalPrice = product.price * 100 / (100 - discount);
        return product.currencySymbol + originalPrice.ToString("0.00");
    }

    private IAPProduct FindProduct(IAPProductID productId)
    {
        return products.Find(p => p.productIdentifier == productId);
    }
}
