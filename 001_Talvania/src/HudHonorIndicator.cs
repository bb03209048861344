/// <summary>
/// Displays the player's honor from the global parameters, storing the shown value so a later
/// change is detected.
/// </summary>
public class HudHonorIndicator : HudIndicatorBase
{
	private int lastHonor = -1;
	
	private int CurrentHonor {
		get { return GlobalParams.Instance.Honor; }
	}
	
	public override bool ValueChangedSinceLastUpdate 
	{
		get { return this.CurrentHonor != this.lastHonor; }
	}
	
	public override void Refresh ()
	{
		this.lastHonor = CurrentHonor;
		this.label.Text = CurrentHonor.ToString();
	}
}
