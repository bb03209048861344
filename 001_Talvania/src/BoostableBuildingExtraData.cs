using System;

/// <summary>
/// The boost of a building subtype: how long it lasts (seconds), what it costs and how many times
/// faster the building works meanwhile.
/// </summary>
[Serializable]
public class BoostableBuildingExtraData
{
	public int boostDuration;
	public int boostCost;
	public int boostMultiplier;
}
