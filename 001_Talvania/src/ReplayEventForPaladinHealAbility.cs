using System;

/// <summary>
/// A paladin healed those around it from EventTime to EndTime.
/// </summary>
[Serializable]
public class ReplayEventForPaladinHealAbility : ReplayEvenForAbilityWithDuration
{
	public override void PlayEvent(SceneElementForReplay element, out SceneElementForReplay newElement)
	{
		newElement = null;
		if (element != null)
		{
			element.ActivePaladinHealAbility(EndTime - EventTime);
		}
	}
}
