/*
 * Writes the floored time to its label, rewriting it only when that whole number changes.
 */
using Talvania.Utils;
using UnityEngine;

public class HudTimer : MonoBehaviour
{
	[SerializeField] UILabel timer; 
	
	int currentTimerTime;
	
	public void Refresh (float time)
	{
		// For example, 12.3 and 12.9 both give 12, so the text is set only once.
		int minutes = Mathf.FloorToInt(time);
		if(currentTimerTime != minutes)
		{
			currentTimerTime = minutes;
			timer.Text = DragonHelpers.SecondsToString(currentTimerTime);
		}
	}
}
