/// <summary>
/// Replays activating the dragon skill for end time minus event time, creating no element.
/// </summary>
public class ReplayEventForDragonSkill : ReplayEventWithDuration
{
	public override void PlayEvent (SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = null;
		element.ActiveDragonSkill (this.EndTime - this.EventTime);		
	}
}
