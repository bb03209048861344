using System;

/// <summary>
/// The Ralratia platform with its gifts: RewardServiceSucceed tells how much amber a gift gave.
/// </summary>
public class RalratiaCircleManager : RalratiaManager
{
	public event Action<int> RewardServiceSucceed;
}
