using UnityEngine;

/// <summary>
/// Asks the player to rate the game. Rating opens the game's page in the store; later asks again
/// the next time My Kingdom can; never (closing) doesn't ask again.
/// </summary>
public class UIRateApp : UIPopUpBase
{
	private const string STORE_URL = "market://details?id=";

	[SerializeField]
	private UIButtonBase rateButton;

	[SerializeField]
	private UIButtonBase laterButton;

	protected override void InitializeComponents()
	{
		base.InitializeComponents();
		rateButton.Pressed += OnRatePressed;
		laterButton.Pressed += OnLaterPressed;
	}

	protected override void OnDestroy()
	{
		rateButton.Pressed -= OnRatePressed;
		laterButton.Pressed -= OnLaterPressed;
		base.OnDestroy();
	}

	private void OnRatePressed(IPressable button)
	{
		Application.OpenURL(STORE_URL + BuildConfig.Instance.AndroidNamespace);
		Close();
	}

	private void OnLaterPressed(IPressable button)
	{
		MyKingdomManager.Instance.RateApp.ShouldAskForRate = true;
		Close();
	}
}
