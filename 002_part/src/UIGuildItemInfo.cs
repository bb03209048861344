/*
 * One row of a guild list. It shows the name, member count, honor and localized guild type, and
 * reports the guild id when its view button is pressed. The honor label belongs to a
 * UIGuildItemShared created at Awake under this row.
 */
using UnityEngine;
using System; 

public class UIGuildItemInfo : MonoBehaviour 
{

	[SerializeField] private UIGuildItemShared prefabShared;
	[SerializeField] private UILabel guildNameLabel; 
	[SerializeField] private UILabel numberOfMembersLabel;
	[SerializeField] private UILabel guildPrivacityLabel;
	[SerializeField] private UIButtonBase viewGuildButton;
	[SerializeField] private string keyGuildPublic; 
	[SerializeField] private string keyGuildPrivate;
	
	private UIGuildItemShared sharedComponent; 
	private string id; 
	
	
	public Action<string> OnViewGuild; 
	
	
	
	#region MonoBehaviours
	
	public bool IsVisible
	{
		get { return gameObject.activeSelf; }  
		set { gameObject.SetActive(value); }
	}
	
	void Awake()
	{
		sharedComponent = (UIGuildItemShared)Instantiate(prefabShared); 
		sharedComponent.gameObject.transform.parent = this.transform; 
		sharedComponent.gameObject.transform.localPosition = Vector3.zero; 
		
		viewGuildButton.Pressed += OnViewPress; 
	}
	#endregion 
	
    public void SetUp(GuildItemInfoData guildData)
	{
        guildNameLabel.Text = guildData.guildName;
        numberOfMembersLabel.Text = guildData.numberOfMembers.ToString();
        // Honor text goes through the shared component rather than a label held by this row.
        sharedComponent.SetAmountHonorLabel(guildData.amountHonor.ToString());
        guildPrivacityLabel.Text = DragonHelpers.GetLocalizedGuildType(guildData.type);
        // The id stored here is what OnViewPress reports; before the first SetUp it is null.
        id = guildData.id;
	
	}
	
	private void OnViewPress (IPressable presseable)
	{
		if(OnViewGuild != null)
			OnViewGuild(id);
	}
	
}
