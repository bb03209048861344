/*
 * Completes one purchase in stages. CompletePurchase stores the callback, forces a transaction
 * report and shows the blocking overlay. Once the report succeeds, the given service is started
 * with the receipt. On confirmation the last transaction is consumed, the callback and business
 * tracking run only if the service reports success, and the overlay is hidden before the UI is
 * notified. On failure the overlay is hidden, and the accept button of the purchase error pop-up
 * restarts the sequence from the transaction report.
 */
using System;
using System.Collections;
using UnityEngine;

public class DragonShopUtils
{
	private Hashtable receipt;
	private AddAmberService service;
	private MonoBehaviour caller;
	private Action<string, IAPProductID> registerSucceeded;
	private TrackerForTransaction tracker = new TrackerForTransaction(Locator.TrackingAPI);
	
	public DragonShopUtils(MonoBehaviour caller, AddAmberService service, Hashtable receipt)
	{
		this.service = service;
		this.receipt = receipt;
		this.caller = caller;
	}

	public void CompletePurchase(Action<string, IAPProductID> callback)
	{
		registerSucceeded = callback;
		StartCallAddResource();
	}
	
    private void StartCallAddResource()
    {
		// Subscribed before forcing the report, so a report that succeeds at once still triggers
		// the service call.
		Locator.Transactions.SucceededReportDelegate += CallAddReourceService;
		Locator.Transactions.ForceTransactionReport();
		Locator.BlockingLoadingOverlay.IsVisible = true;
    }
	
	private void CallAddReourceService()
	{
		// Unsubscribed first, so later transaction reports do not start the service again.
		Locator.Transactions.SucceededReportDelegate -= CallAddReourceService;
		service.SucceededEvent += OnPurchaseConfirmed;
		service.FailedEvent += OnPurchaseConfirmationFailed;
		service.StartService(caller, receipt);
	}

    private void OnPurchaseConfirmed(ServiceBase service)
    {
		// A succeeded event can still carry WasSucceeded false; in that case the product is
		// consumed, but the callback and business tracking are skipped.
		var successful = (service as AddAmberService).WasSucceeded;
		TrackPurchaseCompleted(successful);
		service.SucceededEvent -= OnPurchaseConfirmed;
		service.FailedEvent -= OnPurchaseConfirmationFailed;
        Locator.BlockingLoadingOverlay.IsVisible = false; 
        Locator.UIForMyTown.OnSucceededPurchase();
    }

    private void OnPurchaseConfirmationFailed(ServiceBase service)
    {
		service.SucceededEvent -= OnPurchaseConfirmed;
		service.FailedEvent -= OnPurchaseConfirmationFailed;
        Locator.BlockingLoadingOverlay.IsVisible = false; 
		// The retry reuses this instance, receipt and callback; the accept callback is overwritten
		// on the shared message data each time.
		Locator.Messages.PurchaseError.acceptButton.pressCallback = StartCallAddResource;
		Locator.PopUp.ShowNative(Locator.Messages.PurchaseError);
    }
	
 	private void TrackPurchaseCompleted(bool wasSucceeded)
	{
		// The package id is read from the platform's last transaction, not from the stored
		// receipt.
		var hash = IAPManager.Instance.IAPPlatform.GetLastTransactionData();
		var package = hash["productIdentifier"].ToString();
		Consume(package, wasSucceeded);
		var id = IAPManager.Instance.IAPPlatform.GetIApproductByStringProductID(package);
		var price = GetFormattedPrice(package);
		if(wasSucceeded)
		{
			// The parsed price is reported with a fixed USD currency code.
			tracker.TraceBusiness(id.ToString(), "USD", price);
		}
	}
	
	private float GetFormattedPrice(string packageName)
	{
		var package = IAPManager.Instance.IAPPlatform.GetIApproductByStringProductID(packageName);
		var price = IAPManager.Instance.IAPPlatform.GetPriceStringByPackageID(package);
		// float.Parse throws FormatException when the price string is not numeric in the current
		// culture.
		return float.Parse(price);
	}
	
	private void Consume(string packageName, bool wasSucceeded)
    {
		var package = IAPManager.Instance.IAPPlatform.GetIApproductByStringProductID(packageName);
		// Consumed whether or not the service succeeded; only the callback depends on success.
		IAPManager.Instance.ConsumeProduct(package);
		if(registerSucceeded != null && wasSucceeded)
		{
			registerSucceeded(packageName, package);
		}
	}
}
