/*
 * Base of the guild tab navigations, holding the member info and one back button whose press runs
 * the callback given to ActivateBackButton. Activating also disables the unselected tabs;
 * deactivating re-enables them and hides the button. Destroy detaches the press handler.
 */
using System;

public abstract class UIGuildNav : UINav
{
	protected IGuildMemberInfo member; 
	private IPressable backBtn; 
	private System.Action backDelegate; 
	
	public UIGuildNav(UITabsManager tabs, IPressable backBtn,IGuildMemberInfo member ):base(tabs)
	{
		this.member = member; 
		this.backBtn = backBtn; 		
		this.backBtn.Pressed += OnBackButtonPressed; 
	}
	
	public void Destroy()
	{
		backBtn.Pressed -= OnBackButtonPressed; 
	}
	
	protected void ActivateBackButton(System.Action callback)
	{
		backBtn.IsVisible = true; 
		backDelegate = callback; 
		tabs.DisableNonSelectedTabs();
	}
	
	protected void DeactivateBackButton()
	{
		tabs.EnableActiveTabs();
		backDelegate = null; 
		backBtn.IsVisible = false; 
	}
	
	private void OnBackButtonPressed(IPressable obj)
	{
		if(backDelegate != null)
			backDelegate(); 
	}
}
