/*
 * Badge for the active quest that shows a count of 1 while a quest is active, labelled as new or
 * complete. It plays its sound only for completed quests.
 */
using UnityEngine;

public class UIQuestsBadge : UIBadge 
{	
	private QuestManager Quests 
	{
		get
		{
			if ( ChallengesData == null){
				return null;
			}
			return ChallengesData.QuestManager;
		}
	}
	
	[SerializeField] string newQuestText;
	
	[SerializeField] string questCompleteText;
	
	protected override int NonNotifiedElements {
		get { 
			int nonNotified;
			// The count is never above 1, so the sound can play only when an active quest appears
			// after a count of 0.
			if (CurrentQuestData != null) {
				nonNotified = 1;
			}else{
				nonNotified = 0;
			}
			return nonNotified;
		}
	}
	
	private QuestsData CurrentQuestData{ 
		get {
			if ( Quests == null ){
				return null;
			}
				
			return Quests.AcitveQuest;
		}
	}
	
	private string CurrentLabel{
		get {
			if( CurrentQuestData != null && CurrentQuestData.State == MilestoneState.Complete) {
				return questCompleteText;
			}
			return newQuestText;
		}
	}
	
	private void Start ()
	{
		if (Quests != null) {
			Quests.OnQuestClaimed += UpdateNotified;
			Quests.QuestUpdateDelegate += UpdateNotified;
		}
	}
	
	private void OnDestroy ()
	{
		if (Quests != null) {
            Quests.OnQuestClaimed -= UpdateNotified;
			Quests.QuestUpdateDelegate -= UpdateNotified;
		}
	}

	protected override void UpdateNotified ()
	{
		// With no active quest the badge is left untouched.
		if (CurrentQuestData != null) {
			base.UpdateNotified ();
			badge.SetLabel(UITools.GetLocalizedCopy(CurrentLabel));
		}
	}
	
	protected override void PlaySound ()
	{
		// CurrentQuestData is non-null here because base.UpdateNotified runs only inside the null
		// check in UpdateNotified.
		if (CurrentQuestData.State == MilestoneState.Complete) {
			base.PlaySound ();
		}
	}
}
