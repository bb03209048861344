/*
 * One achievement row in the scroll list. Setup stores the item data and refreshes the trophies,
 * name, description, progress panel and new marker from it; it runs again with fresh data whenever
 * the achievement changes. A claim from the progress panel runs the data's Claim once, and then
 * the callback is cleared.
 */
using UnityEngine;
using Talvania;

[RequireComponent(typeof(UIListItemContainer))]
public class UIItemAchievement : MonoBehaviour {

	[SerializeField] private UILabel achievementNameLabel;
	[SerializeField] private UILabel achievementDescriptionLabel;
	
	[SerializeField] private UIProgressAchievementInfo uIProgressContainer;
	[SerializeField] private UITrophiesContainer uITrophiesContainer;

	[SerializeField] private GameObject newLabel;
		
	private ItemAchievementData dataAchievement;

	/// <summary>
	/// Valid only after Setup; the pop-up matches rows to user entries by this value.
	/// </summary>
	public string Identifier { get { return dataAchievement.Identifier; } }
	
	public void Setup(ItemAchievementData dataAchievement)
	{
		this.dataAchievement = dataAchievement;
		SetupComponentTrophies();
		SetupNameLabel();
		SetupDescriptionLabel();
		SetupComponentProgressInfo();
		SetupNewLabel ();
		
		uIProgressContainer.ClaimCallBack = OnClaimBtnPressed;
	}

	void SetupNewLabel()
	{
		// The marker shows only for achievements flagged new that are not yet complete.
		newLabel.SetActive(dataAchievement.IsNew && !dataAchievement.IsCompleteAchievement);
	}

	private void SetupComponentTrophies ()
	{
		TrophiesContainerData data = new TrophiesContainerData();
		data.AchievementType = dataAchievement.AchievementType;
		
		if(data.AchievementType == AchievementType.OneTime)
		{
			SetupComponentTrophiesOneTime(data);
		}
		else
		{
			SetupComponentTrophiesProgresive(data);
		}

	}

	private void SetupComponentTrophiesOneTime(TrophiesContainerData data)
	{
		data.NumberTrophiesActives = 1;
		
		if(dataAchievement.IsUnlockedCurrentMilestone)
		{
			data.NumberTrophiesAcquired = 1;
		}
		
		uITrophiesContainer.SetUp( data );
	}

	/// <summary>
	/// Progressive rows always use three trophies. A complete achievement lights all three;
	/// otherwise one is lit per unlocked milestone, so two unlocked milestones light two.
	/// </summary>
	private void SetupComponentTrophiesProgresive(TrophiesContainerData data)
	{
		data.NumberTrophiesActives = 3; 
		
		if(dataAchievement.IsCompleteAchievement)
		{
			data.NumberTrophiesAcquired = data.NumberTrophiesActives;
		}
		else
		{
			data.NumberTrophiesAcquired = dataAchievement.StateNumber;
		}
		
		uITrophiesContainer.SetUp( data );
	}
	
	private void SetupNameLabel()
	{
		// Name and description are written only when the localized text is non-empty, so an empty
		// lookup keeps the previous text.
		if(!string.IsNullOrEmpty(dataAchievement.NameAchievement))
		{
			achievementNameLabel.Text = dataAchievement.NameAchievement;
		}
	}

	private void SetupDescriptionLabel()
	{
		if(!string.IsNullOrEmpty(dataAchievement.DescriptionAchievement))
		{
			achievementDescriptionLabel.Text = dataAchievement.DescriptionAchievement;
		}
	}
	
	private void SetupComponentProgressInfo()
	{
		uIProgressContainer.Setup(dataAchievement);
	}

	private void OnClaimBtnPressed()
	{
		dataAchievement.Claim();
		// Clearing the callback stops a second press on the same row from claiming again until the
		// next Setup sets it.
		uIProgressContainer.ClaimCallBack = null;
	}
}
