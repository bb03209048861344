/*
 * Holds the data side of the achievement list. AchievementsOrder rearranges the definitions the
 * server sends into a configured identifier order and appends any it does not list.
 * ItemAchievementData pairs one definition with the player's entry and derives everything a list
 * item shows from the parsed milestones, recomputing them on each property read. Its Claim adds
 * the unclaimed reward locally, queues a claim transaction and forces a report; once a report
 * succeeds, it sends a tracking event.
 */
using System;
using System.Collections.Generic;
using Talvania;
using UnityEngine;

[Serializable]
public class AchievementsOrder
{
	[SerializeField] List<string> achievementsIdentifiers;
	
	// The API permit to add new achievements without create a new version for client, but every time a new achievement, 
	// it is added in a arbitrary order.
	// To arrange achievements in a pre-defined order.
	// All achivements that not belong this list are added in the end of the ordered list.
	List<IAchievementContainer> organizedAchievements;
	
	/// <summary>
	/// Starts a fresh result on each call. Identifiers in the configured list come first in that
	/// order and the rest follow in their original order; for definitions A, B, C and order list C,
	/// A the result is C, A, B.
	/// </summary>
	public List<IAchievementContainer> Organize(List<IAchievementContainer> originalAchievements)
	{
		organizedAchievements = new List<IAchievementContainer>();
		AddAchievements(originalAchievements);
		return organizedAchievements;
	}

	private void AddAchievements(List<IAchievementContainer> achievements)
	{
		foreach (string identifier in achievementsIdentifiers)
		{
			TryAddAchievement(identifier, achievements);
		}
		
		AddAchievementsNotFoundedInOrderedList(achievements);
	}

	/// <summary>
	/// Moves the match from the input list to the result; removing it keeps
	/// AddAchievementsNotFoundedInOrderedList from adding it again. An identifier listed twice
	/// finds nothing the second time and only logs a warning.
	/// </summary>
	private void TryAddAchievement(string identifier, List<IAchievementContainer> achievements)
	{
		IAchievementContainer achievementToAdd = achievements.Find(a => identifier == a.Identifier);
		
		if(achievementToAdd != null)
		{
			organizedAchievements.Add(achievementToAdd);
			achievements.Remove(achievementToAdd);
		}
		else
		{
			string msg = "Achievement [{0}] is in the order list, but does not exist. It was ignored.";
			Debug.LogWarning(string.Format(msg, identifier));	
		}
		
	}
	
	/// <summary>
	/// Runs after all ordered identifiers are consumed, so everything still in the list had no
	/// entry in the order list.
	/// </summary>
	void AddAchievementsNotFoundedInOrderedList(List<IAchievementContainer> achievements)
	{
		foreach (IAchievementContainer item in achievements)
		{
			organizedAchievements.Add(item);
			string msg = "Achievement [{0}] is not in the order list. It was added at the end of the list.";
			Debug.LogWarning(string.Format(msg, item.Identifier));
		}	
	}
}

public class ItemAchievementData
{
	private const string NAME_PREFIX_KEY = "ACHIEVEMENT_NAME_";
	private const string DESC_PREFIX_KEY = "ACHIEVEMENT_DESC_";
	private IAchievementContainer achievementContainer;
	private IUserAchievementContainer userData;
	
	public ItemAchievementData (IAchievementContainer achievementContainer, IUserAchievementContainer userData)
	{
		this.achievementContainer = achievementContainer;
		this.userData = userData;
	}
	
	#region Parsing
	
	/// <summary>
	/// Re-parsed on every read, so each property below reflects the containers as they are at that
	/// moment.
	/// </summary>
	IAchievement currentMilestone
	{
		get { return GetCurrentMilestone(achievementContainer, userData); }
	}
	
	public string IdAchievement
	{
		get { return currentMilestone.Id; }
	}
	
	public string Identifier 
	{ 
		get { return achievementContainer.Identifier; }
	}
	
	public int StateNumber
	{
		get { return GetStateAchievement(achievementContainer, userData); }
	}
	
	public bool IsUnlockedCurrentMilestone
	{
		get { return currentMilestone.IsUnlocked; }
	}
	
	public bool IsCompleteAchievement
	{
		get { return currentMilestone.IsClaimed && currentMilestone.IsUnlocked; }
	}
	
	public string NameAchievement 
	{ 
		get { return UITools.GetLocalizedCopy(NAME_PREFIX_KEY + currentMilestone.Name); }
	}

	public string DescriptionAchievement 
	{ 
		get { return UITools.GetLocalizedCopy(DESC_PREFIX_KEY + currentMilestone.Name); }
	}

	/// <summary>
	/// A single milestone makes the achievement one-time; two or more make it progressive.
	/// </summary>
	public AchievementType AchievementType
	{
		get { return achievementContainer.Milestones.Count == 1 ? AchievementType.OneTime : AchievementType.Progresive; }
	}
	
	public MilestoneInfoProgressType MilestoneInfoProgressType
	{
		get { return GetCurrentMilestoneType(); }
	}
	
	public float ProgressBarAmount
	{
		get { return currentMilestone.Progress; }
	}
	
	public float ProgressBarMaxAmount
	{
		get { return currentMilestone.Goal; }
	}
	
	public ResourceAmount NonClaimedReward
	{
		get { return GetRewardAmount(achievementContainer, userData); }
	}

	public ResourceAmount ResourceAmount
	{
		get { return currentMilestone.GameReward.Reward; }
	}

	/// <summary>
	/// A new achievement stops counting as new once any milestone is marked claimed in the user
	/// data.
	/// </summary>
	public bool IsNew 
	{
		get { return achievementContainer.IsNew && !HasCompletedAMilestone; }
	}

	/// <summary>
	/// True when the user's claimed-milestone flags contain at least one true; false when the user
	/// data or its flag list is null.
	/// </summary>
	bool HasCompletedAMilestone
	{
		get
		{
			List<bool> listClaimedMilestones = new List<bool>();
            if(userData != null && userData.ClaimedMilestones != null)
            {
				listClaimedMilestones = userData.ClaimedMilestones.FindAll(x => 
				{
					bool completedMilestone = true;
					return x == completedMilestone;
				});
            }

			return listClaimedMilestones.Count > 0;
		}
	}

	/// <summary>
	/// Counts the milestones other than the last whose progress meets the goal and which are
	/// claimed, and uses that count as an index. With three milestones and the first two reached
	/// and claimed, it returns the third. Leaving the last one out of the count keeps the index
	/// inside the list, and at least one milestone must be parsed.
	/// </summary>
	private IAchievement GetCurrentMilestone(IAchievementContainer container, IUserAchievementContainer userData)
	{
		int positionMilestone = 0;
		AchievementDataParser dataParser = new AchievementDataParser();
		List<IAchievement> achievements = dataParser.ParseAchievement(container, userData);
		
		foreach (IAchievement item in achievements)
		{
			int position = achievements.IndexOf(item);
			if(item.Goal <= item.Progress && item.IsClaimed && position < achievements.Count - 1)
			{
				positionMilestone++;
			}
		}
		
		return achievements[positionMilestone];
	}
	
	/// <summary>
	/// Counts unlocked milestones; a progressive row uses this count as its number of lit trophies.
	/// </summary>
	private int GetStateAchievement(IAchievementContainer container, IUserAchievementContainer userData)
	{
		int position = 0;
		
		AchievementDataParser dataParser = new AchievementDataParser();
		List<IAchievement> achievements = dataParser.ParseAchievement(container, userData);
		
		for (int i = 0; i < achievements.Count; i++)
		{
			if(achievements[i].IsUnlocked)
			{
				position ++;
			}
		}
		return position;
	}

	/// <summary>
	/// Progress below the goal is checked first. Otherwise an unlocked, unclaimed milestone shows
	/// the claim button, and anything else shows text only; progress 5 of 10 gives InProgress even
	/// when the milestone is unlocked.
	/// </summary>
	private MilestoneInfoProgressType GetCurrentMilestoneType()
	{
		bool isInProgress = currentMilestone.Progress < currentMilestone.Goal;
		bool isClaim = currentMilestone.IsUnlocked && !currentMilestone.IsClaimed;
		
		if(isInProgress)
		{
			return MilestoneInfoProgressType.InProgress;
		}
		
		if(isClaim)
		{
			return MilestoneInfoProgressType.Claim;
		}
		
		return MilestoneInfoProgressType.OnlyText;
	}
	
	/// <summary>
	/// Takes the resource type from the first milestone and sums the rewards of every unlocked,
	/// unclaimed milestone; two such milestones worth 50 and 100 give 150.
	/// </summary>
	private ResourceAmount GetRewardAmount(IAchievementContainer container, IUserAchievementContainer userData)
	{
		ResourceAmount resourceAmount = new ResourceAmount(container.Milestones[0].RewardAmount.resourceType, 0);
		
		List<IAchievement> nonClaimedAchievements = GetNonClaimedMilestones(container, userData);
		
		foreach (IAchievement item in nonClaimedAchievements)
		{
			resourceAmount.amount += item.GameReward.Reward.amount;
		}
		
		return resourceAmount;
	}
	
	private List<IAchievement> GetNonClaimedMilestones(IAchievementContainer container, IUserAchievementContainer userData)
	{
		AchievementDataParser dataParser = new AchievementDataParser();
		
		return dataParser.ParseAchievement(container, userData).FindAll(x => x.IsUnlocked && !x.IsClaimed);
	}
	
	#endregion
	
	/// <summary>
	/// The reward is stored locally before the transaction is queued and reported.
	/// </summary>
	public void Claim()
	{
		SpendResource();
		EnqueueTransaction();
		Locator.Transactions.ForceTransactionReport();
	}
	
	/// <summary>
	/// Stores the whole unclaimed sum under the current milestone's reward resource type; the
	/// resulting value is not used.
	/// </summary>
	private void SpendResource()
	{
		int resourceType = ResourceAmount.resourceType;
		int amount = NonClaimedReward.amount;
		int resultValue;
		
		MyKingdomManager.Instance.ResourceContainers.Store(resourceType, amount, out resultValue);

	}
	
	private void EnqueueTransaction()
	{
		Transaction claimAchievements = new ClaimAchievementRewardTransaction(Identifier);
		
		// Subscribing before enqueueing means the first successful report after this point
		// triggers the tracking.
		Locator.Transactions.SucceededReportDelegate += ClaimSucceeded;	
		Locator.Transactions.EnqueueTransaction(claimAchievements);
	}

	/// <summary>
	/// Unsubscribes itself first so each claim is tracked once, then reports the resource name,
	/// identifier and current milestone's reward amount.
	/// </summary>
	void ClaimSucceeded ()
	{
		Locator.Transactions.SucceededReportDelegate -= ClaimSucceeded;
		
		TrackerForResources tracker = new TrackerForResources(Locator.TrackingAPI);
		
		string resourceName = GlobalParams.Instance.GameInfo.GetResourceName(ResourceAmount.resourceType);
		tracker.AchievementClaimed(resourceName, Identifier, ResourceAmount.amount);
	}
}
