/*
 * Shows the guild name of the replay's attacking player in its label at start.
 */
using Talvania.Utils;
using UnityEngine;

public class HudReplayAttackerGuildName : MonoBehaviour
{
	
	[SerializeField] UILabel guildName;
	
	void Start () {
		guildName.Text = LevelLoader.Instance.DataForReplay.attackerData.GuildName;
	}
}
