/// <summary>
/// Replays disabling a building for end time minus event time, creating no element.
/// </summary>
public class ReplayEventForDesableBuilding : ReplayEventWithDuration
{
	public override void PlayEvent (SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = null;
		element.DisableBuilding (this.EndTime - this.eventTime);
	}
}
