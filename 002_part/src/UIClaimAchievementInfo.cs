/*
 * Claim panel that shows the reward on its button and passes button presses to the inherited claim
 * callback when one is set.
 */
using UnityEngine;

public class UIClaimAchievementInfo : ComponentAchievementInfo
{
	
	[SerializeField] private UIClaimAchievementButton claimBtn;
	
	private void Awake()
	{
		claimBtn.Pressed += OnPressed;
	}
	
	public void Setup(ResourceAmount resourceAmount)
	{
		claimBtn.Setup(resourceAmount);
	}

	void OnPressed(IPressable obj)
	{
		if(ClaimCallBack != null)
		{
			ClaimCallBack();
		}
	}
}
