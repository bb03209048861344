/*
 * Replays a critical message on the given scene element; a null element is skipped, and no new
 * element is ever produced.
 */
using System;

[Serializable]
public class ReplayEventForShowCriticalMessage : ReplayEventBase {

	public ReplayEventForShowCriticalMessage ()
	{
	}
	
	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement) {
		newElement = null;
		if(element != null) {
			element.ShowCriticalMessage();
		}
	}
	
}
