using UnityEngine;

/// <summary>
/// A scroll list row about another player: name, level, rider portrait and the time of the raid.
/// </summary>
public class UIItemPlayerInfo : UIListItemContainer
{
	[SerializeField] private UILabel nameLabel;
	[SerializeField] private UILabel levelLabel;
	[SerializeField] private UILabel timeLabel;
	[SerializeField] private UIRiderPortrait riderPortrait;

	public void Setup(UIPlayerData data)
	{
		nameLabel.Text = data.opponentName;
		levelLabel.Text = data.level.ToString();
		timeLabel.Text = data.timeLastAttack;
		riderPortrait.Setup((int)data.riderFamily);
	}
}
