/*
 * Shows the name of the replay's attacking player in its label at start.
 */
using Talvania.Utils;
using UnityEngine;

public class HudReplayAttackerName : MonoBehaviour
{
	
	[SerializeField] UILabel userName;
	
	void Start () {
		userName.Text = LevelLoader.Instance.DataForReplay.attackerData.Name;
	}
}
