/*
 * Completes successful purchases of special packages, the counterpart of DragonShop, which skips
 * them. Awake subscribes to purchase results and validates pending purchases. A special package
 * goes to DragonShopUtils with an AddSpecialPackage service, and its callback records the package
 * name in the session and tracks every resource of the matching store package. Failures show the
 * store error pop-up.
 */
using UnityEngine;
using System.Collections;

public class SpecialShop : MonoBehaviour
{
	void Awake()
	{
		// Subscribed before validating pending purchases, so events raised by the validation can
		// reach these handlers.
		IAPManager.Instance.IAPPlatform.PurchaseSuccessful += OnPurchaseSuccessful;
		IAPManager.Instance.IAPPlatform.PurchaseFailed += OnPurchaseFailed;
		IAPManager.Instance.IAPPlatform.ValidatePedingPurchases();
	}

	private void OnDestroy()
	{
		IAPManager.Instance.IAPPlatform.PurchaseSuccessful -= OnPurchaseSuccessful;
		IAPManager.Instance.IAPPlatform.PurchaseFailed -= OnPurchaseFailed;
	}
	
	private void OnPurchaseSuccessful(IAPProductID productId, int quantity, IAPPlatformID platformID, Hashtable transactionData)
	{
		if(IAPManager.Instance.IAPPlatform.IsSpecialPackage(productId))
		{
			Debug.Log("OnPurchaseSuccessfulSpecial: " + productId);
			var utils = new DragonShopUtils(GlobalParams.Instance, new AddSpecialPackage(), transactionData);
		    utils.CompletePurchase(TrackerResourceEarned);
		}
	}

	private void AddPurchaseSpecialPackage(IAPProductID productId)
	{
		if (MyKingdomManager.Instance != null)
		{
			// Looks up the descriptor by product id; nothing is recorded when the manager or the
			// descriptor is missing.
			var package = MyKingdomManager.Instance.SpecialPackagesSettings.SpecialPackagesDescriptors.Find(
				(sp) => sp.id == productId);
			if (package != null)
			{
				DragonSessionInformation.Instance.AddPurchasedPackage(package.name);
			}
		}
	}
	
	private void TrackerResourceEarned(string packageID, IAPProductID productID)
	{
		AddPurchaseSpecialPackage(productID);
		var package = GetCurrentPackage(productID);
		// Without a matching store package nothing is tracked, although the session record above
		// has already been made.
		if (package == null)
		{
			return;
		}

		foreach(var resource in package.Resources)
		{
			var resourceName = GlobalParams.Instance.GameInfo.GetResourceName(resource.resourceType);
			// One tracking event per resource, using the resource type's name and amount.
			TrackEarnedResources(productID.ToString(), resourceName, resource.amount);
		}
	}
	
	private SpecialPackage GetCurrentPackage(IAPProductID productID)
    {
        foreach (SpecialPackage package in DragonGlobalParams.Instance.StoreData.SpecialPackages)
        {
            if (package.ProductID == productID)
            {
                return package;
            }
        }
		
		return null;
    }
	
	private void TrackEarnedResources(string package, string resource, float amount)
	{
		var tracker = new TrackerForResources(Locator.TrackingAPI);
		tracker.EarnedBuyAmber(resource, package, amount);
	}

	private void OnPurchaseFailed(IAPPlatformID productId, string error)
    {
		string[] bodyParams = new string[] {IAPManager.Instance.IAPPlatform.StoreName};
		Locator.PopUp.ShowNative(Locator.Messages.StoreError, bodyParams, null);
    }
}
