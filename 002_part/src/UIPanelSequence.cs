/*
 * Brings its panels in one after another, each with the panel sound; the end of one panel's
 * transition triggers the next.
 */
using UnityEngine;

public class UIPanelSequence : MonoBehaviour
{
	[SerializeField]
	private UIPanel[] panels;

	[SerializeField]
	private AudioClip panelSound;

	private int currentPanel;

	public void StartSequence()
	{
		if (panels.Length > 0)
		{
			ShowFirstPanel();
		}
	}

	private void ShowFirstPanel()
	{
		PlaySound();
		panels[0].BringIn();
		panels[0].AddTempTransitionDelegate(ShowNextPanel);
		currentPanel = 1;
	}

	/// <summary>
	/// currentPanel is the next index: with three panels, panel 0 sets it to 1, panels 1 and 2
	/// follow, and the chain stops at 3.
	/// </summary>
	private void ShowNextPanel(UIPanelBase p, EZTransition t)
	{
		if (currentPanel < panels.Length)
		{
			PlaySound();
			panels[currentPanel].BringIn();
			panels[currentPanel].AddTempTransitionDelegate(ShowNextPanel);
			currentPanel++;
		}
	}

	private void PlaySound()
	{
		if (Locator.UIForTown != null)
		{
			(Locator.UIForTown as UIBase).SoundPlayer.PlayClip(panelSound);
		}
	}
}
