/*
 * Pop-up with two tabs, the player's unused gizmos and the ask-for-gizmos form, which are filled
 * only after a GizmosService call succeeds. Awake builds the tabs, the preloader and the service.
 * Showing the pop-up empties the tabs and starts the service unless it is already loading. The
 * success handler fills the tabs and the failure handler shows the offline label; each removes
 * both handlers.
 */
using UnityEngine;
using System;

public class UIGizmos : UIPopUpBase 
{
	public const string ASSET_NAME = "UIGizmos";
	
	private const string GIZMOS_MY_GIZMOS_TAB = "GIZMOS_MY_GIZMOS_TAB";
	private const string GIZMOS_ASK_TAB = "GIZMOS_ASK_TAB";


	[SerializeField] private UITabsView tabsPrefab;
	[SerializeField] private Transform contentsContainer;
	
	[SerializeField] private UIOracleGizmosListTabContent unusedGizmosTabPrefab;
	[SerializeField] private UIAskForGizmosTabContent askForGizmosTabPrefab;
	
	[SerializeField] private UILabel offlineLabel;
	
	private UITabsView tabs;
	
	private UIOracleGizmosListTabContent unusedGizmosTab;
	private UIAskForGizmosTabContent askForGizmosTab;
	
	private GizmosService gizmosService;
	
	
	private UIPreloader preloader;
	
	public override bool IsVisible 
	{
		get
		{
			return this.gameObject.activeSelf;
		}
		set
		{
			this.gameObject.SetActive(value);
			
			// Tabs lose their contents every time the pop-up opens, so old data is not shown while
			// loading.
			if(value == true) 
			{
				ClearTabsContent();
				
				// While a request is still loading, no second request or second handler pair is
				// added.
				if(!gizmosService.isLoadingService)
					CallService();
			}
			
			if(value == false)
			{
				Locator.UIForMyTown.Hud.ContextualBar.Refresh();
			}
			
			if(value == true)
			{
				Locator.UIPopUpBehaviour.Add(this); 
			}
		}
	}
	
	
	private IGuildMemberInfo Member
	{
		get
		{  
			return DragonGlobalParams.Instance.CurrentGuildMemberInfo;		
		}
	}
	
		
	protected override void Awake()
	{
		InstantiateTabs();
		offlineLabel.IsVisible = false;
		preloader = Locator.PreloaderFactory.CreatePreloaderInstance(transform);
		
		gizmosService = new GizmosService();
		
		base.Awake();
		
	}
	
	void CallService ()
	{
		offlineLabel.IsVisible = false;
		preloader.IsVisible = true;
		gizmosService.StartService(this);		
		gizmosService.FailedEvent+= OnServiceFailed;
		// The handler pair added here is removed again by whichever of the two handlers runs.
		gizmosService.SucceededEvent += OnServiceSucceeded;
	}
	
	
	void OnServiceSucceeded (ServiceBase baseS)
	{
		// If the pop-up was hidden before the answer came, the preloader and tabs are left
		// untouched, but the handlers are still removed.
		if(this.IsVisible)
		{
			preloader.IsVisible = false;
			ShowTabsContent();
			unusedGizmosTab.OnDisplay();
		}
		
		gizmosService.FailedEvent-= OnServiceFailed;
		gizmosService.SucceededEvent -= OnServiceSucceeded;
	}

	void OnServiceFailed (ServiceBase baseS)
	{
		offlineLabel.IsVisible = true;
		preloader.IsVisible = false;
		
		gizmosService.FailedEvent-= OnServiceFailed;
		gizmosService.SucceededEvent -= OnServiceSucceeded;
	}

	#region InstatiateTabs
	
	private void InstantiateTabs()
	{
		tabs = (UITabsView)UnityEngine.Object.Instantiate(tabsPrefab);
		tabs.transform.parent = this.transform;
		
		InstantiateUnusedGizmosTab();
		InstantiateAskForGizmosTab();
	}
	
	private void InstantiateUnusedGizmosTab()
	{
		unusedGizmosTab = (UIOracleGizmosListTabContent)UnityEngine.Object.Instantiate(unusedGizmosTabPrefab);
		unusedGizmosTab.transform.parent = contentsContainer; 
		unusedGizmosTab.IsVisible = false;
	}
	
	void InstantiateAskForGizmosTab ()
	{
		askForGizmosTab = (UIAskForGizmosTabContent)UnityEngine.Object.Instantiate(askForGizmosTabPrefab);
		askForGizmosTab.transform.parent = contentsContainer; 
		askForGizmosTab.IsVisible = false;
		
		// Sending a gizmo request closes the whole pop-up, because the close handler is passed as
		// the tab's request callback.
		askForGizmosTab.SetOnRequestSendDelegate(this.OnCloseButtonPressed);
	}

	#endregion
	
	private void ShowTabsContent ()
	{
		tabs.Manager.ActiveTabsCount = 2; 
		tabs.Manager.SetTab(0, unusedGizmosTab, Language.Get(GIZMOS_MY_GIZMOS_TAB));
		tabs.Manager.SetTab(1, askForGizmosTab, Language.Get(GIZMOS_ASK_TAB)); 
		tabs.SelectedTab = 0;
	}
	
	private void ClearTabsContent ()
	{
		// Uses the same titles as ShowTabsContent but attaches no contents, leaving two empty tabs
		// until the service answers.
		tabs.Manager.ActiveTabsCount = 2; 
		tabs.Manager.SetTab(0, null ,Language.Get(GIZMOS_MY_GIZMOS_TAB));
		tabs.Manager.SetTab(1, null, Language.Get(GIZMOS_ASK_TAB)); 
		tabs.SelectedTab = 0;
	}
}
