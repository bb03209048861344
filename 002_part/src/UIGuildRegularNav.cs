/// <summary>
/// Navigation for an ordinary guild member, using the member layout with just two tabs: own guild
/// and search.
/// </summary>
public class UIGuildRegularNav : UIGuildMemberNav
{
	public UIGuildRegularNav (UITabsManager tabs, IPressable backBtn, UIGuildContents contents, IGuildMemberInfo member):base(tabs, backBtn, contents,member)
	{
		
	}
	
	protected override int ActiveTabsCount 
	{
		get { return 2; }
	}

}
