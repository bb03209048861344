/*
 * Settings block for the platform gaming network: it shows the network's icon, a connect button
 * whose color and text follow the authentication state, and an achievements button. Presses go
 * straight to Locator.GamingNetwork. Update re-checks the connect button every frame, so a login
 * that completes later still shows without any event. The label helpers use the Android text only
 * on Android and the iOS text on every other platform.
 */
using UnityEngine;

public class UIGamingNetwork : MonoBehaviour
{
	private const string CONNECTED_KEY = "SETTINGS_CONNECTED";

	private const string DISCONNECTED_KEY = "SETTINGS_DISCONNECTED";

	[SerializeField]
	private UIButtonBase connectionButton;

	[SerializeField]
	private UIButtonBase achievementsButton;

	[SerializeField]
	private DragonUIIcon gamingNetworkIcon;

	private bool IsConnected
	{
		get
		{
			return Locator.GamingNetwork.IsAuthenticated;
		}
	}

	public bool IsVisible
	{
		get
		{
			return base.gameObject.activeSelf;
		}
		set
		{
			base.gameObject.SetActive(value);
		}
	}

	private bool IsAndroid
	{
		get
		{
			return Application.platform == RuntimePlatform.Android;
		}
	}

	private void Awake()
	{
		if (connectionButton != null)
		{
			connectionButton.Pressed += OnConnectionButtonPressed;
		}
		if (achievementsButton != null)
		{
			achievementsButton.Pressed += OnAchievementsButtonPressed;
		}
	}

	private void Start()
	{
		// Any platform other than Android, the editor included, gets the Game Center icon, and the
		// chosen type's integer value becomes the icon index.
		gamingNetworkIcon.type = ((!IsAndroid) ? IconType.GameCenter : IconType.GooglePlay);
		gamingNetworkIcon.Setup((int)gamingNetworkIcon.type);
	}

	private void Update()
	{
		if (connectionButton != null)
		{
			RefreshConnectionButton();
		}
	}

	/// <summary>
	/// The button's own colorType is the remembered state, so text and color are rewritten only
	/// when it differs from the target; a connected button that is already blue is left alone each
	/// frame.
	/// </summary>
	private void RefreshConnectionButton()
	{
		if (IsConnected && connectionButton.colorType != ColorType.Blue)
		{
			SetupConnectionButton("SETTINGS_CONNECTED", ColorType.Blue);
		}
		else if (!IsConnected && connectionButton.colorType != ColorType.Red)
		{
			SetupConnectionButton("SETTINGS_DISCONNECTED", ColorType.Red);
		}
	}

	private void SetupConnectionButton(string localizationKey, ColorType color)
	{
		connectionButton.colorType = color;
		connectionButton.SetColor(color);
		connectionButton.Text = UITools.GetLocalizedCopy(localizationKey);
	}

	private void OnConnectionButtonPressed(IPressable button)
	{
		Locator.GamingNetwork.TryChangeUserConnection();
	}

	private void OnAchievementsButtonPressed(IPressable button)
	{
		Locator.GamingNetwork.ShowUI();
	}

	public void SetLabelText(UILabel label, string androidText, string iosText)
	{
		label.Text = ((!IsAndroid) ? iosText : androidText);
	}

	public void SetLabelKey(UILabel label, string androidLocalizationKey, string iosLocalizationKey)
	{
		label.LocalizationKey = ((!IsAndroid) ? iosLocalizationKey : androidLocalizationKey);
	}

	public void SetLabelReplacement(UILabel label, string androidReplacement, string iosReplacement)
	{
		// Exactly one replacement is passed, and it is formatted into the copy for the label's
		// current localization key.
		string[] replacements = ((!IsAndroid) ? new string[1] { iosReplacement } : new string[1] { androidReplacement });
		string localizedCopy = UITools.GetLocalizedCopy(label.LocalizationKey);
		label.Text = UITools.GetFormattedText(localizedCopy, replacements);
	}
}
