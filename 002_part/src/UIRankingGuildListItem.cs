/*
 * One row of the guild ranking that shows position, name, privacy, members and honor, and
 * highlights the player's own guild. When its view button is pressed it raises an event with the
 * guild id and position.
 */
using System;
using UnityEngine;

public class UIRankingGuildListItem : MonoBehaviour
{
	public event Action<string, int> ViewGuildButtonPressed;
	
	[SerializeField] UILabel positionLabel;
	
	[SerializeField] UILabel guildNameLabel;
	
	[SerializeField] UILabel privacyLabel;
	
	[SerializeField] UILabel membersLabel;
	
	[SerializeField] UIButtonBase viewButton;
	
	[SerializeField] UIGuildItemShared commonBgPrefab;
	
	private UIGuildItemShared commonBg;
	
	private string guildId;
	
	private int guildRanking;
	
	private void Awake ()
	{
		// The shared background is created once per row and starts unselected.
		if (commonBg == null && commonBgPrefab != null) {
			commonBg = Instantiate(commonBgPrefab) as UIGuildItemShared;
			commonBg.transform.parent = transform;
			commonBg.transform.localPosition = Vector3.zero;
			commonBg.IsSelected = false;
		}
		viewButton.Pressed += OnViewButtonPressed;
	}
	
	private void OnDestroy ()
	{
		viewButton.Pressed -= OnViewButtonPressed;
	}
	
	private void OnViewButtonPressed (IPressable obj)
	{
		// Nothing is raised until Setup has given the row a guild id.
		if (ViewGuildButtonPressed != null && !string.IsNullOrEmpty(guildId)) {
			ViewGuildButtonPressed(guildId, guildRanking);
		}
	}
	
	public void Setup (IRankingGuildData data)
	{
		guildId = data.Id; 
		guildRanking = data.Position;
		SetupCommonBg (data.Id, data.Honor);
		positionLabel.Text = data.Position.ToString ();
		guildNameLabel.Text = data.Name;
		// An Invalid type leaves the privacy text as it was.
		if (data.Type != GuildType.Invalid){
			privacyLabel.Text = DragonHelpers.GetLocalizedGuildType(data.Type);
		}
		membersLabel.Text = data.Members.ToString ();
	}
	
	private void SetupCommonBg (string dataId, int honor)
	{
		// Outside a guild the highlight keeps its earlier value.
		if (DragonGlobalParams.Instance.IsInAGuild) {
			commonBg.IsSelected = dataId == DragonGlobalParams.Instance.CurrentGuildMemberInfo.GuildId;
		}
		
		commonBg.SetAmountHonorLabel (honor.ToString ());
	}
}
