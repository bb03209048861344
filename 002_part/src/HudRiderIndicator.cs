/*
 * HUD indicator that shows the current rider family's portrait. When the own-town UI exists,
 * pressing its action button opens the rider selection for switching.
 */
using UnityEngine;

public class HudRiderIndicator : HudIndicatorBase
{
	
	[SerializeField] UIRiderPortrait portrait;
	
	/// <summary>
	/// Starts as Invalid, so a change is reported until the first Refresh, unless the global family
	/// is itself Invalid.
	/// </summary>
	DragonFamily lastRiderFamily = DragonFamily.Invalid;
	
	public override bool ValueChangedSinceLastUpdate { get { return DragonGlobalParams.Instance.RiderFamily != lastRiderFamily; } }
	
	public override void Refresh ()
	{
		lastRiderFamily = DragonGlobalParams.Instance.RiderFamily;
		portrait.Setup((int) lastRiderFamily);
		portrait.IsEnabled = true;
	}
	
	protected override void ProcessAfterActionButtonPressed()
	{
		base.ProcessAfterActionButtonPressed ();
		
		if (Locator.UIForMyTown != null)
		{
			UIMessageSelectRider messageSelectRider = Locator.UIForMyTown.ServiceLocator.GetService<UIMessageSelectRider> ();
			messageSelectRider.ShowForSwitch ();
		}
	}
}
