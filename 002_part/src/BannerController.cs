/*
 * Drives a loading banner that waits for a tap. Initialize wires the continue button and hides it.
 * Show reveals the button and hides the loading tooltip and the light animation. The press handler
 * swaps that state back and calls onContinueDelegate. Initialize must run before Show or any
 * press, since both use the stored tooltip.
 */
using System;
using UnityEngine;
using Talvania.Utils;

[Serializable]
public class BannerController 
{
	public Action onContinueDelegate;

	[SerializeField]
	private UIButtonBase continueButton;

	[SerializeField]
	private GameObject lightAnimation;

	[SerializeField]
	private GameObject continueButtonInfo;

	private LoadingScreenTooltip loadingLabel;

	public void Initialize(LoadingScreenTooltip loadingLabel)
	{
		this.loadingLabel = loadingLabel;
		this.continueButton.Pressed += OnContinueButtonPress;
		this.continueButton.IsVisible = false;
		this.continueButtonInfo.SetActive(false);
	}
	
	public void Show()
	{
		this.ShowComponetsWaitForInputToContinue();
	}
	
	private void OnContinueButtonPress(IPressable pressable)
	{
		RalratiaManager.Instance.HideAllBanners();
		RalratiaManager.Instance.Platform.HideOfferButton();

		this.loadingLabel.IsVisible = true;
		this.loadingLabel.ShowLastTooltip();
		this.lightAnimation.SetActive(true);
		this.continueButton.IsVisible = false;
		this.continueButtonInfo.SetActive(false);

		// Invoke on a delegate with no subscribers throws, so a handler must be attached before
		// the button is pressed; the tracking event is sent only if the callbacks return normally.
		this.onContinueDelegate.Invoke();
		Locator.TrackingAPI.TraceEvent("Application:Tap to Continue", 1.0f);
	}
	
	private void ShowComponetsWaitForInputToContinue()
	{
		RalratiaManager.Instance.ShowBannersForLoading();
		this.loadingLabel.IsVisible = false;
		this.lightAnimation.gameObject.SetActive(false);
		this.continueButton.IsVisible = true;
		this.continueButtonInfo.SetActive(true);

		Logger.Log("Waiting for input", DebugLogType.Startup);
	}
}
