using System;

/// <summary>
/// The Ralratia platform with its gifts: a gift the platform gives the player is confirmed by the
/// server, which gives its amber, and RewardServiceSucceed then tells how much amber it was.
/// </summary>
public class RalratiaCircleManager : RalratiaManager
{
	public event Action<int> RewardServiceSucceed;

	/// <summary>
	/// The plug-in's answer to the request for the player's gift, with the gift's data.
	/// </summary>
	public void OnRalratiaGift(string giftData)
	{
		AndroidRewardService service = new AndroidRewardService();
		service.SucceededEvent += OnRewardServiceSucceeded;
		service.StartService(this, giftData);
	}

	private void OnRewardServiceSucceeded(ServiceBase service)
	{
		service.SucceededEvent -= OnRewardServiceSucceeded;
		if (RewardServiceSucceed != null)
		{
			RewardServiceSucceed((service as AndroidRewardService).AmberReward);
		}
	}
}
