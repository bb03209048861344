/*
 * Shows, once at start, the most honor this raid can earn.
 */
using UnityEngine;

public class HudHonor : MonoBehaviour
{
	[SerializeField] private UILabel honorLabel;

	void Start()
	{
		honorLabel.Text = LevelLoader.Instance.DataForRaid.enemyUserData.MaximumHonorToGain.ToString();
	}
}
