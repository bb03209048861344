/*
 * Help tab content with two support components. UIHelpTab hides itself and wires its FAQ, latest
 * updates and forum buttons at wake, hiding the first two for Chinese or Korean clients. Each time
 * it is shown, it rebuilds the support text with the device code and bundle version.
 * UISupportButton opens the settings window. UISupportByLanguage stays active only for its
 * configured language, or for English on rest-of-world clients; there it copies the device code or
 * opens the matching support page.
 */
using System;
using UnityEngine;

public class UIHelpTab : MonoBehaviour, IUITabContent
{
	const string INFO_SUPPORT_KEY = "INFO_SUPPORT";
	
	public const string ASSET_NAME = "UISupportMessage";
	
	[SerializeField] UILabel      infoLabel;
	[SerializeField] UIButtonBase faqsButton;
	[SerializeField] UIButtonBase latestsUpdatesButton;
	[SerializeField] UIButtonBase forumsButton;
	FacebookAppHelper facebookAppHelper;
	bool isVisible;
	
	#region Properties
	
	public bool IsVisible
	{
		get 
		{
			return gameObject.activeSelf;
		}
		set
		{
			// The label is rebuilt before every show, so it reflects the current code and version.
			if (value)
			{
				SetInfoLabel();
			}
			gameObject.SetActive(value);
		}
	}
	
	#endregion
	
	#region Unity Engine
	
	void Awake()
	{
		// Deactivates the object and skips SetInfoLabel, while the rest of Awake still runs.
		IsVisible = false;
		SetButtonsActions();
		facebookAppHelper = new FacebookAppHelper();
		SetButtonsVisivilityByLanguage();
	}
	
	void SetButtonsActions()
	{
		faqsButton.Pressed +=OnFAQsPressed;
		latestsUpdatesButton.Pressed += OnLatestUpdatesPressed;
		forumsButton.Pressed +=OnForumsPressed;
	}
	
	void OnDestroy()
	{
		faqsButton.Pressed -=OnFAQsPressed;
		latestsUpdatesButton.Pressed -= OnLatestUpdatesPressed;
		forumsButton.Pressed -=OnForumsPressed;
	}
	
	#endregion
	
	#region Methods
	
	void OnFAQsPressed (IPressable button)
	{
		// Japanese clients get a separate FAQ link.
		if (Locator.LangClient.IsJapanese())
		{
			Application.OpenURL(LinkSettings.Instance.faqJapanese);
		}
		else
		{
			Application.OpenURL(LinkSettings.Instance.faq);			
		}
	}
	
	void OnLatestUpdatesPressed(IPressable button)
	{
		facebookAppHelper.OpenFanPage();
	}
	
	void OnForumsPressed (IPressable button)
	{
		// Languages are tested in a fixed order, with the default forum as the fallback.
		if (Locator.LangClient.IsChineseSimplified())
		{
			Application.OpenURL(LinkSettings.Instance.forumChineseSimplified);	
		}
		else if (Locator.LangClient.IsChineseTraditional())
		{
			Application.OpenURL(LinkSettings.Instance.forumChineseTraditional);	
		}
		else if (Locator.LangClient.IsKorean())
		{
			Application.OpenURL(LinkSettings.Instance.forumKorean);
		}
		else if (Locator.LangClient.IsJapanese())
		{
			Application.OpenURL(LinkSettings.Instance.forumJapanese);
		}
		else
		{
			Application.OpenURL(LinkSettings.Instance.forum);
		}
	}
		
	
	void SetInfoLabel()
	{
		infoLabel.Text = UITools.GetLocalizedCopy(INFO_SUPPORT_KEY);
		// Replaces {c} with the platform UUID and {x} with the bundle version in the localized
		// text.
		string cs = infoLabel.Text.Replace("{c}", GetCsCode());
		cs = cs.Replace("{x}", Helpers.GetBundleVersion());
		infoLabel.Text = cs;
	}
	
	string GetCsCode()
	{
		return RalratiaManager.Instance.Platform.GetUUID();
	}
	
	void SetButtonsVisivilityByLanguage()
	{
		// The forums button is left untouched; only FAQ and latest updates depend on language.
		bool enabled = !Locator.LangClient.IsChinese() && !Locator.LangClient.IsKorean();
		faqsButton.gameObject.SetActive(enabled);
		latestsUpdatesButton.gameObject.SetActive(enabled);
	}
	
	#endregion
}
public class UISupportButton : UIButtonBase {
	#region Properties
	UISettings SettingsWindow { get { return Locator.UIForMyTown.ServiceLocator.GetService<UISettings>(); } }
	#endregion
	#region Methods
	protected override void OnButtonPressed()
	{
		base.OnButtonPressed();		
		if(!SettingsWindow.gameObject.activeSelf)
			SettingsWindow.gameObject.SetActive(true);
		SettingsWindow.IsVisible = true;
	}
	#endregion
}
public class UISupportByLanguage : MonoBehaviour {
	[SerializeField] LanguageCode activeLanguage;		
	[SerializeField] UIButtonBase copyCSCodeButton;
	[SerializeField] UIButtonBase supportButton;
	bool CanActive
	{
		get
		{
			return Locator.LangSettings.DefaultLanguage == activeLanguage;
		}
	}
	
	void Awake()
	{
		if (CanActive)
		{
			SetHelpButtons();					
		}
		else if (Locator.LangClient.IsRestOfWorld() && activeLanguage == LanguageCode.EN)
		{
			SetHelpButtons();			
		}						
		else
		{
			gameObject.SetActive(false);	
		}
	}
	
	void SetHelpButtons()
	{
		gameObject.SetActive(true);	
		SetCsCodeButton();
		SetSupportButton();
	}
	
	void SetCsCodeButton()
	{
		// Either button may be absent and is then left unwired.
		if (copyCSCodeButton != null)
		{
			copyCSCodeButton.Pressed += OnCsCodeButtonPress;
		}		
	}
	
	void SetSupportButton()
	{
		if (supportButton != null)
		{
			supportButton.Pressed += OnSupportButtonPress;
		}		
	}
	
	string GetCsCode()
	{
		return RalratiaManager.Instance.Platform.GetUUID();
	}
	
	
	void OnCsCodeButtonPress(IPressable pressable)
	{
		TextClipboard.SetText(GetCsCode());
	}
	
	void OnSupportButtonPress(IPressable pressable)
	{
		// Only the Korean instance uses the Korean support link.
		if (activeLanguage == LanguageCode.KR)
		{
			Application.OpenURL(LinkSettings.Instance.SupportKorean);
		}
		else
		{				
			Application.OpenURL( LinkSettings.Instance.support );
		}
	}
	
}
