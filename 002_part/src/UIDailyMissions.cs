using UnityEngine;

/// <summary>
/// The window of the daily missions: today's mission with its progress and, once it is complete,
/// the claim of its reward. The locator makes it with the kingdom's other windows; the HUD's daily
/// missions button opens it.
/// </summary>
public class UIDailyMissions : UIPopUpBase
{
	private const string MISSION_NAME_PREFIX_KEY = "DAILY_MISSION_NAME_";

	[SerializeField]
	private UILabel missionLabel;

	[SerializeField]
	private UILabel progressLabel;

	[SerializeField]
	private UIButtonResources claimButton;

	private DailyMissionManager Missions
	{
		get { return (Locator.ChallengesData as ChallengesData).DailyMissions; }
	}

	public override bool IsVisible
	{
		get { return base.IsVisible; }
		set
		{
			base.IsVisible = value;
			if (value)
			{
				Refresh();
			}
		}
	}

	protected override void InitializeComponents()
	{
		base.InitializeComponents();
		IsVisible = false;
		claimButton.Pressed += OnClaimButtonPressed;
	}

	/// <summary>
	/// Shows today's mission and its counter against its amount, e.g. "45 / 60"; its reward can be
	/// claimed only while the mission is complete. With no mission the window is empty.
	/// </summary>
	private void Refresh()
	{
		DailyMissionContainer mission = Missions != null ? Missions.CurrentDaily : null;
		missionLabel.LocalizationKey = mission != null ? MISSION_NAME_PREFIX_KEY + mission.Identifier : string.Empty;
		progressLabel.Text = mission != null ? Missions.Progress + " / " + mission.Amount : string.Empty;
		claimButton.IsVisible = mission != null && mission.State == MilestoneState.Complete;
		if (claimButton.IsVisible)
		{
			claimButton.Setup(mission.Milestone.RewardAmount);
		}
	}

	private void OnClaimButtonPressed(IPressable button)
	{
		Missions.Claim();
		Refresh();
	}
}
