/*
 * Shows the honor lost on defeat, prefixed with a minus sign.
 */
using UnityEngine;

public class HudHonorOnDefeat : MonoBehaviour
{
	[SerializeField] private UILabel honorLabel;

	void Start()
	{
		honorLabel.Text = "-" + LevelLoader.Instance.DataForRaid.enemyUserData.HonorToLose;
	}
}
