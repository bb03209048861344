/// <summary>
/// Shows the level of the user whose town is shown, worked out from the user's experience.
/// </summary>
public abstract class HudLevelIndicatorBase : HudIndicatorBase
{
	/// <summary>
	/// -1 is never a real experience, so the first check always reports a change.
	/// </summary>
	private int lastXP = -1;

	protected abstract int XPOfCurrentTownUser { get; }

	public override bool ValueChangedSinceLastUpdate
	{
		get { return XPOfCurrentTownUser != lastXP; }
	}

	public override void Refresh()
	{
		lastXP = XPOfCurrentTownUser;
		label.Text = SharedHelpers.GetLevelForXP(lastXP).ToString();
	}
}
