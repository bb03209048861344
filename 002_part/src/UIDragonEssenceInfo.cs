/// <summary>
/// The window that tells what dragon essence is for. It starts hidden; the special package popup
/// opens it beside itself.
/// </summary>
public class UIDragonEssenceInfo : UIPopUpBase
{
	protected override void InitializeComponents()
	{
		base.InitializeComponents();
		IsVisible = false;
	}
}
