/*
 * Replays a disable ability on a scene element without creating a new element.
 */
using System;
	
[Serializable]
public class ReplayEventForUnicornDisableBuildingAbility : ReplayEventWithDuration
{
	public ReplayEventForUnicornDisableBuildingAbility ()
	{
	}
	
	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement) {
		newElement = null;
		
		// Duration is EndTime minus EventTime, e.g. 5.5 − 3.0 = 2.5; element must be non-null.
		element.ActiveDisableAbility(EndTime - EventTime);
	}
}
