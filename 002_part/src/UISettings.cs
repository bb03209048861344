/*
 * Settings pop-up with two tabs. Awake creates a tabs view under the container panel, then creates
 * the settings and help tabs and registers them as tabs 0 and 1 with localized titles. Base Awake
 * runs only after that. Start selects tab 0, so the settings tab opens first.
 */
using UnityEngine;

public class UISettings : UIPopUpBase
{
	public const string ASSET_NAME = "UISettings";

	private const string SETTINGS_TAB_TITLE_KEY = "SETTINGS_TAB_TITLE";

	private const string HELP_TAB_TITLE_KEY = "SETTINGS_HELP_TAB_TITLE";

	[SerializeField]
	private UITabsView tabsViewPrefab;

	[SerializeField]
	private UISettingsTab settingsTabPrefab;

	[SerializeField]
	private UIHelpTab helpTabPrefab;

	private UITabsView tabsView;

	private UISettingsTab settingsTab;

	private UIHelpTab helpTab;

	protected override void Awake()
	{
		InstantiateTabsView();
		SetupTabs();
		base.Awake();
	}

	private void Start()
	{
		tabsView.SelectedTab = 0;
	}

	private void InstantiateTabsView()
	{
		tabsView = UnityEngine.Object.Instantiate(tabsViewPrefab) as UITabsView;
		tabsView.transform.parent = base.ContainerPanel.transform;
		tabsView.transform.localPosition = Vector3.zero;
	}

	private void SetupTabs()
	{
		SetupSettingsTab();
		SetupHelpTab();
	}

	private void SetupSettingsTab()
	{
		settingsTab = UnityEngine.Object.Instantiate(settingsTabPrefab) as UISettingsTab;
		settingsTab.transform.parent = base.ContainerPanel.transform;
		string localizedCopy = UITools.GetLocalizedCopy("SETTINGS_TAB_TITLE");
		// Index 0 is the same index Start selects.
		tabsView.Manager.SetTab(0, settingsTab, localizedCopy);
	}

	private void SetupHelpTab()
	{
		helpTab = UnityEngine.Object.Instantiate(helpTabPrefab) as UIHelpTab;
		helpTab.transform.parent = base.ContainerPanel.transform;
		string localizedCopy = UITools.GetLocalizedCopy("SETTINGS_HELP_TAB_TITLE");
		tabsView.Manager.SetTab(1, helpTab, localizedCopy);
	}
}
