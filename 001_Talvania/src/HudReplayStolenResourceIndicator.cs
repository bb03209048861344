/*
 * Reports the replay's stolen raid resource amount for this indicator's resource type, flagging a
 * change only while a replay town manager exists and the amount differs from lastValue, and
 * copying that amount into current on refresh.
 */
using UnityEngine;

public class HudReplayStolenResourceIndicator : HudResourceIndicatorBase
{
	#region protected members

	public int CurrentResourceAmount
	{
		get { return ReplayTownManager.Instance.RaidResources.GetStolenAmount(resourceType); }
	}

	public override bool ValueChangedResourceAmount()
	{
		// Checking the instance first means CurrentResourceAmount, which reads through it, is read
		// only when an instance is present.
		if (ReplayTownManager.Instance)
		{
			if (lastValue != CurrentResourceAmount)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}

	public override void RefreshComponents()
	{
		current = CurrentResourceAmount;
	}

	#endregion

	#region public members

	#endregion

	#region public methods

	#endregion

	#region methods overrides

	#endregion

	#region event handling methods

	#endregion
}
