using UnityEngine;

/// <summary>
/// The window of the player's quests: the active quest and, once it is complete, the claim of its
/// reward. The locator makes it with the kingdom's other windows; the HUD's quests button opens it.
/// </summary>
public class UIQuests : UIPopUpBase
{
	private const string QUEST_NAME_PREFIX_KEY = "QUEST_NAME_";

	[SerializeField]
	private UILabel questLabel;

	[SerializeField]
	private UIButtonResources claimButton;

	private QuestManager Quests
	{
		get { return (Locator.ChallengesData as ChallengesData).QuestManager; }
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
	/// Shows the active quest; its reward can be claimed only while the quest is complete. With no
	/// active quest the window is empty.
	/// </summary>
	private void Refresh()
	{
		QuestsData quest = Quests != null ? Quests.AcitveQuest : null;
		questLabel.LocalizationKey = quest != null ? QUEST_NAME_PREFIX_KEY + quest.Identifier : string.Empty;
		claimButton.IsVisible = quest != null && quest.State == MilestoneState.Complete;
		if (claimButton.IsVisible)
		{
			claimButton.Setup(quest.Milestone.RewardAmount);
		}
	}

	private void OnClaimButtonPressed(IPressable button)
	{
		Quests.Claim();
		Refresh();
	}
}
