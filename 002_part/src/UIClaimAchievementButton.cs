/*
 * Sets up the resource indicator only when both an amount and an indicator exist.
 */
using UnityEngine;

public class UIClaimAchievementButton : UIButtonResources
{
	protected override void SetUpControls()
	{
		if(resourceAmount != null && indicator)
		{
			indicator.SetUp(resourceAmount);
		}
	}
}
