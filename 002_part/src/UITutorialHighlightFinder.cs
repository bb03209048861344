using System.Collections.Generic;

/// <summary>
/// Finds the tutorial's highlights in the scene, for the tutorial panel that has none of its own.
/// It keeps the highlights registered so far and the step shown, so that a highlight whose
/// element is set up later in its step is still shown.
/// </summary>
public class UITutorialHighlightFinder : ITutorialHighLightFinder
{
	private List<UITutorialHighLightBase> highLights = new List<UITutorialHighLightBase>();
	private List<UITutorialHighLightBase> activeHighLights = new List<UITutorialHighLightBase>();
	private TutorialSequences currentSequence;
	private string currentStepName;

	/// <summary>
	/// A highlight registers once, however often it is initialized.
	/// </summary>
	public void AddHighLight(UITutorialHighLightBase highLight)
	{
		if (!highLights.Contains(highLight))
		{
			highLights.Add(highLight);
		}
	}

	public void RemoveHighLight(UITutorialHighLightBase highLight)
	{
		highLights.Remove(highLight);
		activeHighLights.Remove(highLight);
	}

	private bool IsHighLightOfCurrentStep(UITutorialHighLightBase highLight)
	{
		return currentStepName != null && highLight.Sequence == currentSequence && highLight.StepName == currentStepName;
	}

	/// <summary>
	/// Hides the highlights shown for the step before, then shows those of this step.
	/// </summary>
	public void ShowHighLights(TutorialSequences sequence, string stepName)
	{
		HideHighLights();
		currentSequence = sequence;
		currentStepName = stepName;
		foreach (UITutorialHighLightBase highLight in highLights.ToArray())
		{
			if (highLight != null && IsHighLightOfCurrentStep(highLight))
			{
				ShowHighLight(highLight);
			}
		}
	}

	/// <summary>
	/// Hides the highlights shown; until the next step is shown no highlight is.
	/// </summary>
	public void HideHighLights()
	{
		foreach (UITutorialHighLightBase highLight in activeHighLights.ToArray())
		{
			if (highLight != null)
			{
				highLight.Desactive();
			}
		}
		activeHighLights.Clear();
		currentStepName = null;
	}

	/// <summary>
	/// Shows a highlight set up during its step; one of another step waits for its step.
	/// </summary>
	public void TryShowHighLight(UITutorialHighLightBase highLight)
	{
		if (IsHighLightOfCurrentStep(highLight))
		{
			ShowHighLight(highLight);
		}
	}

	private void ShowHighLight(UITutorialHighLightBase highLight)
	{
		if (!activeHighLights.Contains(highLight))
		{
			activeHighLights.Add(highLight);
			highLight.Active();
		}
	}
}
