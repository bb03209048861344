/*
 * Fills the label once at start with the raid opponent's guild name.
 */
using UnityEngine;

public class HudGuildName : MonoBehaviour
{
	[SerializeField] private UILabel guildName;

	void Start()
	{
		guildName.Text = DragonLevelLoader.Instance.DataForRaid.enemyUserData.GuildName;
	}
}
