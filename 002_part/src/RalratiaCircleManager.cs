using System;

/// <summary>
/// The Ralratia platform with its gifts: RewardServiceSucceed tells how much amber a gift gave.
/// </summary>
public class RalratiaCircleManager : RalratiaManager
{
	public event Action<int> RewardServiceSucceed;

	/// <summary>
	/// The platform's answer to requestRalratiaGift: the gift is stored with the server, which
	/// tells how much amber it gave.
	/// </summary>
	public void OnRalratiaGift(string giftData)
	{
		AndroidRewardService service = new AndroidRewardService();
		service.SucceededEvent += OnRewardServiceSucceeded;
		service.StartService(this, giftData);
	}

	private void OnRewardServiceSucceeded(ServiceBase service)
	{
		if (RewardServiceSucceed != null)
		{
			RewardServiceSucceed(((AndroidRewardService)service).AmberReward);
		}
	}
}
