/*
 * Shows the raid opponent's user name once at start.
 */
using UnityEngine;

public class HudOpponentName : MonoBehaviour
{
	[SerializeField] private UILabel opponentName;

	void Start()
	{
		opponentName.Text = DragonLevelLoader.Instance.DataForRaid.enemyUserData.UserName;
	}
}
