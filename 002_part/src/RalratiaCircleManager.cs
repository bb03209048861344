using System;

/// <summary>
/// The Ralratia platform with its gifts: a gift the platform gives the player is confirmed by the
/// server, which gives its amber, and RewardServiceSucceed then tells how much amber it was.
/// </summary>
public class RalratiaCircleManager : RalratiaManager
{
	public event Action<int> RewardServiceSucceed;
}
