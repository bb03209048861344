/*
 * Shows the name of the replay's defending player in its label at start.
 */
using Talvania.Utils;
using UnityEngine;

public class HudReplayDefenderName : MonoBehaviour
{
		
	[SerializeField] UILabel userName;
	
	void Start () {
		userName.Text = LevelLoader.Instance.DataForReplay.defenderData.Name;
	}
}
