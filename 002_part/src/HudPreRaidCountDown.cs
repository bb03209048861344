/*
 * Counts down the PvP pre-raid time. Above 3 seconds the label shows the number followed by an s.
 * From 3 down to 1, the label is swapped for one digit sprite per second inside a panel that is
 * brought in each second.
 */
using UnityEngine;


public class HudPreRaidCountDown :
HudIndicatorBase
{
	#region Variables

	[SerializeField] private UIPanel                lastSecondLabel;
	[SerializeField] private SimpleSprite[]         numbers;

	private int                                     secondsLimit;
	private int                                     lastSecond;
	private float                                   startTime;
	private bool                                    lastSecondsCount;

	#endregion

	#region Properties

	protected override void InitializeComponents()
	{
		base.InitializeComponents();
	}

	public override bool ValueChangedSinceLastUpdate
	{
		get
		{
			bool valueChanged = false;
			if (PVPKingdomManager.Instance)
			{
				// The time is truncated to whole seconds, so a change is reported at most once per
				// second; reading this property also stores the new second.
				int time = (int)PVPKingdomManager.Instance.TimeLeftPreRaid;
				if (time != lastSecond)
				{
					lastSecond = time;
					valueChanged = true;
				}
				
			}
			return valueChanged;
		}
	}

	#endregion Properties

	#region Methods

	public override void Refresh()
	{
		if (lastSecond > 3)
		{
			label.Text = Mathf.Abs(lastSecond) + "s";
		}
		else if (lastSecond > 0)
		{
			label.gameObject.SetActive(false);
			ActiveLastCounter();
			// Example: lastSecond 2 activates numbers[1] and, if the array is long enough, hides
			// numbers[2], the digit from the second before.
			ActiveNumber(lastSecond-1);
			lastSecondLabel.BringIn();
		}
		else
		{
			lastSecondLabel.gameObject.SetActive(false);
		}
	}
	
	private void ActiveNumber(int number)
	{
		if (number < numbers.Length-1 && numbers[number+1].gameObject.activeSelf)
		{
			numbers[number+1].gameObject.SetActive(false);
		}
		numbers[number].gameObject.SetActive (true);
	}

	private void ActiveLastCounter()
	{
		if (!lastSecondLabel.gameObject.activeSelf)
		{
			label.gameObject.SetActive (false);
			lastSecondLabel.gameObject.SetActive(true);
		}
	}

	#endregion
}
