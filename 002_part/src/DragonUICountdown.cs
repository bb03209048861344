/*
 * Shows the remaining dragon-cooling time of one DragonLoadingData on a label. SetUp stores the
 * data, shows the object only while the cooling time gate is active and writes the text once. When
 * the gate has a positive duration, SetUp also repeats UpdateValues every second, and UpdateValues
 * hides the object once no time remains. Elapsed and total time both read 0 when no gate exists,
 * so remaining time is then 0 too.
 */
using UnityEngine;

[System.Serializable]
public class DragonUICountdown : MonoBehaviour
{
	[SerializeField] private UILabel label;
	private DragonLoadingData dragonLoadingData;

	public bool IsVisible
	{
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value);}
	}

	private bool IsCooldownActive
	{
		get { return dragonLoadingData.IsTimeGateActive(TimeGateType.DragonCooling); }
	}

	private float ElapsedTimeInSeconds
	{
		get
		{
			TimeGate timeGate = dragonLoadingData.GetTimeGate(TimeGateType.DragonCooling);
			if(timeGate != null)
			{
				return timeGate.ElapsedTimeInSeconds;
			}
			return 0;
		}
	}

	private float TotalTimeInSeconds
	{
		get
		{
			TimeGate timeGate = dragonLoadingData.GetTimeGate(TimeGateType.DragonCooling);
			if(timeGate != null)
			{
				return timeGate.Duration;
			}
			return 0;
		}
	}

	private float RemainingTimeInSeconds
	{
		get { return TotalTimeInSeconds - ElapsedTimeInSeconds; }
	}

	private float ElapsedPct
	{
		get { return ElapsedTimeInSeconds / TotalTimeInSeconds; }
	}

	private string ReadableRemainingTime
	{
		get
		{
			if (TotalTimeInSeconds > 0)
			{
				// Remaining seconds are truncated to an int, so 59.8 shows as 59.
				return UITools.SecondsToLocalizedString((int)RemainingTimeInSeconds, true);
			}
			else
			{
				return string.Empty;
			}
		}
	}

	public void SetUp(DragonLoadingData dragon)
	{
		dragonLoadingData = dragon;
		IsVisible = IsCooldownActive;
		UpdateValues();

		if(TotalTimeInSeconds > 0)
		{
			InvokeRepeating(Helpers.NameOf(new System.Action(UpdateValues)), 1,1);
		}
	}

	private void UpdateValues()
	{
		if(RemainingTimeInSeconds > 0)
		{
			label.Text = ReadableRemainingTime;
		}
		else
		{
			IsVisible = false;
		}
	}
}
