/*
 * Panel for a milestone still in progress: it shows the reward, a progress-over-goal label and a
 * progress bar built once in Awake.
 */
using UnityEngine;

public class UIInProgressAchievementInfo : ComponentAchievementInfo
{
	
	const string ITEM_ACHIEVEMENT_REWARDS_KEY = "ITEM_ACHIEVEMENT_REWARDS";
	
	[SerializeField] private UILabel rewardsLabel;
	[SerializeField] private UILabel progressBarLabel;
	
	[SerializeField] private UIProgressBar progressBarPrefab;
	[SerializeField] private UIResourceIndicator resourceIndicator;
	
	[SerializeField] Transform AchievementProgressBarContainer;
	
	private ProgressBarContainerForScrollList healthBarContainer;
	private UIProgressBar progressBar;
	
	private void Awake()
	{
		InstantiateProgressBar();
	}
	
	public void Setup(ResourceAmount resourceAmount, float progressAmount, float maxAmountBar, bool showProgressBar)
	{
		resourceIndicator.SetUp(resourceAmount);
		SetupLabelBar(progressAmount, maxAmountBar);
		SetupProgressBar(progressAmount, maxAmountBar);
		SetupRewardsLabel();
		// The bar and its label are shown only when the caller asks for them, which it does for
		// progressive achievements.
		healthBarContainer.BarObject.gameObject.SetActive(showProgressBar);
		progressBarLabel.gameObject.SetActive(showProgressBar);
	}
	
	public void SetupProgressBar(float progressAmount, float maxAmountBar)
	{
		// A goal of zero or less leaves the bar untouched, which avoids dividing by it; otherwise
		// progress 3 of 10 sets the value to 0.3.
		if(healthBarContainer != null && maxAmountBar > 0)
		{
			// The bar is detached before its value is set, and OnSetupComplete places it back
			// under the container at the origin.
			healthBarContainer.BarObject.transform.parent = null;
			healthBarContainer.Value = progressAmount / maxAmountBar;
			healthBarContainer.OnSetupComplete(AchievementProgressBarContainer, Vector3.zero);
		}
	}
	
	void SetupLabelBar (float progressAmount, float maxAmountBar)
	{
		// Progress 3 and goal 10 give "3 / 10".
		progressBarLabel.Text = progressAmount + " / " + maxAmountBar;
	}
	
	void SetupRewardsLabel ()
	{
		rewardsLabel.LocalizationKey = ITEM_ACHIEVEMENT_REWARDS_KEY;
	}
	
	/// <summary>
	/// Creates the bar under the container at its origin and starts it hidden.
	/// </summary>
	void InstantiateProgressBar()
	{
		healthBarContainer = new ProgressBarContainerForScrollList(progressBarPrefab);
		healthBarContainer.AssertProgressBar(AchievementProgressBarContainer);
		healthBarContainer.BarObject.transform.localPosition = Vector3.zero;
		healthBarContainer.IsVisible = false;
	}
}
