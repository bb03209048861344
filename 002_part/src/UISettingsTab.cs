/*
 * Settings tab that toggles music and sound effects, opens the terms and privacy pages, and shows
 * a platform-specific gaming-network tip. Button handlers are attached in Awake and detached in
 * OnDestroy. Awake also hides the tab and, for Chinese, hides the legal buttons. The on/off labels
 * and colors are re-read from MainConfig in Start, whenever the tab is shown and after each
 * toggle, so they always follow the stored audio state.
 */
using UnityEngine;

public class UISettingsTab : MonoBehaviour, IUITabContent 
{
	//--- Constants ---
	private const string IOS_TIP_LABEL_KEY = "SETTINGS_IOS_TIP";
	private const string ANDROID_TIP_LABEL_KEY = "SETTINGS_ANDROID_TIP";
	private const string SETTINGS_ON_KEY = "SETTINGS_ON";
	private const string SETTINGS_OFF_KEY = "SETTINGS_OFF";
	
	//--- Fields ---
	[SerializeField] private UILabel tipLabel;
	[SerializeField] private UILabel gamningNetworkLabel;
    [SerializeField] private UIGamingNetwork gamingNetworkContainer;
	[SerializeField] private UIButtonBase musicButton;
	[SerializeField] private UIButtonBase sfxButton;
	[SerializeField] private UIButtonBase privacyPolicyButton;
	[SerializeField] private UIButtonBase termsButton;
	
    //--- Properties ---
    public bool IsVisible
	{
        // Uses the GameObject's own active flag, not whether it is active in the hierarchy.
        get { return gameObject.activeSelf; }
        set 
		{ 
			gameObject.SetActive(value);
			// The gaming network container is shown and hidden together with the tab.
			gamingNetworkContainer.IsVisible = value;
			if(value)
			{
				SetSFXButtonColorStatus();
				SetMusicButtonColorStatus();
			}
		}
    }
	
    //--- MonoBehavior Methods ---
	private void Awake()
	{
		musicButton.Pressed += OnMusicButtonPressed;
		sfxButton.Pressed += OnSFXButtonPressed;
		termsButton.Pressed += OnTermsButtonPressed;
		privacyPolicyButton.Pressed += OnPrivaticyPolicyButtonPress;
		// Deactivating here delays Start until the tab is first shown, because Unity calls Start
		// only on an active, enabled component.
		IsVisible = false;
		SetButtonsVisiblitity();
	}

    private void Start()
    {
        // Passes the Android and iOS tip keys; the container decides which one is used.
        gamingNetworkContainer.SetLabelKey(tipLabel, ANDROID_TIP_LABEL_KEY, IOS_TIP_LABEL_KEY);
        gamingNetworkContainer.SetLabelText(gamningNetworkLabel, "Google+", "Game Center");

        SetSFXButtonColorStatus();
        SetMusicButtonColorStatus();
    }
	
    private void OnDestroy()
	{
		musicButton.Pressed -= OnMusicButtonPressed;
		sfxButton.Pressed -= OnSFXButtonPressed;
		termsButton.Pressed -= OnTermsButtonPressed;
		privacyPolicyButton.Pressed -= OnPrivaticyPolicyButtonPress;
	}
	
    //--- Pressed Events ---
	private void OnTermsButtonPressed(IPressable obj)
	{
		Application.OpenURL(LinkSettings.Instance.termsAndConditions);
	}

	private void OnSFXButtonPressed(IPressable obj)
	{
		// Toggles the stored state, then re-reads it for the button instead of assuming the new
		// value.
		MainConfig.Instance.ChangeSFXState();

		SetSFXButtonColorStatus();
	}

	private void OnMusicButtonPressed(IPressable obj)
	{
		MainConfig.Instance.ChangeMusicPlaybackState();

		SetMusicButtonColorStatus();
	}
	
	//--- Methods ---
	private void SetSFXButtonColorStatus()
	{
		var configHasSFXVolume = MainConfig.Instance.AudioConfigHasSFXVolume;
		SetupButton(sfxButton, configHasSFXVolume);
    }

	private void SetMusicButtonColorStatus()
	{
		var configHasMusicVolume = MainConfig.Instance.AudioConfigHasMusicVolume;
		SetupButton(musicButton, configHasMusicVolume);
    }

    /// <summary>
    /// On shows the localized on text in blue and off shows the off text in red; the cast requires
    /// each button passed in to be a UIButton, or an InvalidCastException is thrown.
    /// </summary>
    private void SetupButton(UIButtonBase button, bool isTurnedOn)
   	{
		if(isTurnedOn)
		{
			((UIButton)button).Text = UITools.GetLocalizedCopy(SETTINGS_ON_KEY);
			button.SetColor(ColorType.BlueButton);
		}
		else
		{
			((UIButton)button).Text = UITools.GetLocalizedCopy(SETTINGS_OFF_KEY);
			button.SetColor(ColorType.RedButton);
		}
	}
	
	private void OnPrivaticyPolicyButtonPress(IPressable pressable)
	{
		// Korean has its own privacy link; all other languages share one.
		if (Locator.LangClient.IsKorean())
		{
			Application.OpenURL(LinkSettings.Instance.privacyPolicyKorean);
		}
		else
		{
			Application.OpenURL(LinkSettings.Instance.privacyPolicy);
		}
	}
	
	private void SetButtonsVisiblitity()
	{
		// Checked once at Awake: the terms and privacy buttons are hidden for Chinese and shown
		// otherwise.
		var areVisible = !Locator.LangClient.IsChinese();
		termsButton.gameObject.SetActive(areVisible);
		privacyPolicyButton.gameObject.SetActive(areVisible);
	}
}
