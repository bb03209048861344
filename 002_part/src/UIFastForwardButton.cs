using UnityEngine;

/// <summary>
/// Plays the replay faster: pressed, the game's time runs fastTimeScale times as fast; pressed
/// again, at its normal pace. Time goes back to its normal pace when the button goes.
/// </summary>
public class UIFastForwardButton : UIButtonBase
{
	[SerializeField]
	private float fastTimeScale = 2f;

	private bool IsFastForwarding
	{
		get { return Time.timeScale != 1f; }
	}

	protected override void OnButtonPressed()
	{
		Time.timeScale = IsFastForwarding ? 1f : fastTimeScale;
		base.OnButtonPressed();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		Time.timeScale = 1f;
	}
}
