/*
 * Panel for finished milestones that shows only a localized completion text, set on Start.
 */
using UnityEngine;

public class UIOnlyTextAchievementInfo : ComponentAchievementInfo
{

	const string ITEM_ACHIEVEMENT_COMPLETE_KEY = "ITEM_ACHIEVEMENT_COMPLETE";
	
	[SerializeField] private UILabel completeLabel;
	
	void Start ()
	{
		completeLabel.LocalizationKey = ITEM_ACHIEVEMENT_COMPLETE_KEY;
	}
}
