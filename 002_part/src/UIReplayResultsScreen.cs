using UnityEngine;

/// <summary>
/// What a replayed raid ended with: the stars won, and beside them the players' honor, names and
/// eggs, which their own HUDs show when the screen opens. It waits hidden until the replay ends;
/// its button takes the player back to the own kingdom.
/// </summary>
public class UIReplayResultsScreen : MonoBehaviour
{
	[SerializeField]
	private UIResultStars starsManager;
	[SerializeField]
	private UIButtonBase backButton;

	private void Awake()
	{
		gameObject.SetActive(false);
		backButton.Pressed += OnBackButtonPress;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		starsManager.Setup(ReplayKingdomManager.Instance.RaidResults.AwardedStars);
	}

	private void OnBackButtonPress(IPressable pressable)
	{
		// Unsubscribed first, so a second press cannot reload the kingdom again.
		backButton.Pressed -= OnBackButtonPress;
		ReplayKingdomManager.Instance.LoadMyKingdom();
	}
}
