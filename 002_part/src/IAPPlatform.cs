using System;
using Talvania.Utils;
using UnityEngine;

/// <summary>
/// The device's store. The store's billing isn't reachable from this build, so it answers as a
/// store with nothing for sale: the product list can't be had and no purchase is ever paid.
/// </summary>
public class IAPPlatform
{
    private const string NO_BILLING = "Billing is not available on this device";
    private const string NOT_PAID = "The purchase was not paid";

    public event Action<IAPPlatformID> ProductListReceived;
    public event Action<IAPPlatformID, string> ProductListRequestFailed;
    public event Action<IAPPlatformID, string> PurchaseFailed;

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
}
