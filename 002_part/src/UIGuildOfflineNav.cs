/// <summary>
/// Navigation with no guild tabs: it reports zero active tabs, and its default layout only hides
/// the back button.
/// </summary>
public class UIGuildOfflineNav : UIGuildNav
{
	public UIGuildOfflineNav (UITabsManager tabs, IPressable backBtn, IGuildMemberInfo member):base(tabs,backBtn, member)
	{
	}
	
	protected override int ActiveTabsCount 
	{
		get { return 0; }
	}
	
	public override void SetDefaultLayout ()
	{
		DeactivateBackButton();
	}

}
