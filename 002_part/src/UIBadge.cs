/*
 * Base badge where subclasses supply a pending count, which is shown and plays a sound when it
 * grows.
 */
using UnityEngine;
using Talvania.Utils;

public abstract class UIBadge : MonoBehaviour 
{
	[SerializeField] protected UIBadgeManager badge;

	[SerializeField] protected AudioClip itemUpdatedSound;

	protected abstract int NonNotifiedElements{ get; }
	
	private int lastNonNotified;
		
	protected ChallengesData ChallengesData { get { return Locator.ChallengesData as ChallengesData; } }
	
	public void SetVisible(bool shouldShow)
	{
		if (shouldShow) {
			gameObject.SetActive(shouldShow);
			UpdateNotified ();
		} else {
			// Resetting to 0 makes the next show play the sound again for any positive count.
			lastNonNotified = 0;
			gameObject.SetActive(shouldShow);
		}
	}
	
	protected virtual void UpdateNotified()
	{
		int nonNotifiedElements = NonNotifiedElements;
		badge.Show (nonNotifiedElements);
		// For example, a last count of 2 and a new count of 3 plays the sound, while a new count
		// of 1 or 2 stays silent.
		if (nonNotifiedElements > 0 && nonNotifiedElements > lastNonNotified) {
			PlaySound();
		}
		lastNonNotified = nonNotifiedElements;
	}
	
	protected virtual void PlaySound ()
	{
		(Locator.UIForTown as UIBase).SoundPlayer.PlayClip( itemUpdatedSound );  
	}
}
