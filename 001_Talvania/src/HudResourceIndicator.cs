using System;

/// <summary>
/// A HUD counter of one resource of the player's town. It tells when the amount or the capacity
/// changes.
/// </summary>
public class HudResourceIndicator : HudResourceIndicatorBase
{
	private int lastMaxResourceAmount = -1;

	public event Action<HudResourceIndicator> ValueChanged;

	/// <summary>
	/// What the town can hold of the resource.
	/// </summary>
	public int MaxResourceAmount
	{
		get { return TownManager.Instance.MyTownResources.GetCapacity(resourceType); }
	}

	public int CurrentResourceAmount
	{
		get { return TownManager.Instance.MyTownResources.GetAmount(resourceType); }
	}

	/// <summary>
	/// Nothing changes until the town is loaded.
	/// </summary>
	public override bool ValueChangedResourceAmount()
	{
		if (TownManager.Instance == null || !TownManager.Instance.IsTownLoaded)
		{
			return false;
		}
		return lastValue != CurrentResourceAmount || lastMaxResourceAmount != MaxResourceAmount;
	}

	public override void RefreshComponents()
	{
		current = CurrentResourceAmount;
		lastMaxResourceAmount = MaxResourceAmount;
		if (ValueChanged != null)
		{
			ValueChanged(this);
		}
	}
}
