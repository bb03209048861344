/*
 * Chooses which of three panels shows in a row's progress area: in progress, claim or text only.
 * Each panel is instantiated from its prefab once, parented here at the origin and reused on later
 * Setup calls. Every Setup activates only the panel that matches the milestone state and fills it.
 * A claim press is passed to ClaimCallBack, after which the claim panel hides and stops listening.
 */
using UnityEngine;
using System;

public class UIProgressAchievementInfo : MonoBehaviour
{
	[SerializeField] private ComponentAchievementInfo uiClaimElementPrefab;
	[SerializeField] private ComponentAchievementInfo uIInProgressElementPrefab;
	[SerializeField] private ComponentAchievementInfo uiOnlyTextElementPrefab;

	private UIClaimAchievementInfo uiClaimElement;
	private UIInProgressAchievementInfo uIInProgressElement;
	private UIOnlyTextAchievementInfo uiOnlyTextElement;
	
	private ItemAchievementData data;

	/// <summary>
	/// Set by the owning row and invoked when the claim panel reports a press.
	/// </summary>
	public Action ClaimCallBack;
	
	public void Setup(ItemAchievementData data)
	{
		this.data = data;
		CreateUIElements();
		ValidateCreateElement();
	}
	
	/// <summary>
	/// The text-only state needs only its panel shown, so the switch has no case for it.
	/// </summary>
	void ValidateCreateElement()
	{
		SwitchComponentsVisiblity();
		
		switch(data.MilestoneInfoProgressType)
		{
			case MilestoneInfoProgressType.InProgress:
				uIInProgressElement.Setup(data.ResourceAmount, data.ProgressBarAmount, data.ProgressBarMaxAmount, data.AchievementType == AchievementType.Progresive);
			break;
			
			case  MilestoneInfoProgressType.Claim:
				// Removing before adding keeps exactly one subscription when Setup runs several
				// times on the same row.
				uiClaimElement.ClaimCallBack -= OnClaimPressed;
				uiClaimElement.ClaimCallBack += OnClaimPressed;
				uiClaimElement.transform.localPosition = Vector3.zero;
				uiClaimElement.Setup(data.NonClaimedReward);
			break;
		}
	}
	
	void SwitchComponentsVisiblity ()
	{
		uiClaimElement.gameObject.SetActive(data.MilestoneInfoProgressType == MilestoneInfoProgressType.Claim);
		uIInProgressElement.gameObject.SetActive(data.MilestoneInfoProgressType == MilestoneInfoProgressType.InProgress);
		uiOnlyTextElement.gameObject.SetActive(data.MilestoneInfoProgressType == MilestoneInfoProgressType.OnlyText);
	}
	
	/// <summary>
	/// Each creator does nothing when its panel already exists, so repeated Setup calls do not
	/// duplicate panels.
	/// </summary>
	void CreateUIElements()
	{
		CleateUIElementClaim();
		CreateUIElementProgress();
		CleateUIElementComplete();
	}
	
	void CleateUIElementClaim()
	{
		if(uiClaimElement == null)
		{
			uiClaimElement = Instantiate(uiClaimElementPrefab) as UIClaimAchievementInfo;
			uiClaimElement.transform.parent = transform;
			uiClaimElement.transform.localPosition = Vector3.zero;
		}
	}
	
	void CreateUIElementProgress()
	{
		if(uIInProgressElement == null)
		{
			uIInProgressElement = Instantiate(uIInProgressElementPrefab) as UIInProgressAchievementInfo;
			uIInProgressElement.transform.parent = transform;
			uIInProgressElement.transform.localPosition = Vector3.zero;
		}
	}
	
	void CleateUIElementComplete()
	{
		if(uiOnlyTextElement == null)
		{
			uiOnlyTextElement = Instantiate(uiOnlyTextElementPrefab) as UIOnlyTextAchievementInfo;
			uiOnlyTextElement.transform.parent = transform;
			uiOnlyTextElement.transform.localPosition = Vector3.zero;
		}
	}

	void OnClaimPressed ()
	{
		if(ClaimCallBack != null)
		{
			ClaimCallBack();
		}
		
		// After the panel is hidden and unsubscribed, a later press reaches nothing until Setup
		// subscribes again for a claimable milestone.
		uiClaimElement.gameObject.SetActive(false);
		uiClaimElement.ClaimCallBack -= OnClaimPressed;
	}
}
