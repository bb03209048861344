using System;

/// <summary>
/// The tutorial's panel as the tutorial steps drive it: each step shows its messages and
/// highlights, and may wait for the panel's button.
/// </summary>
public interface IUITutorialStept
{
	bool IsVisible { get; set; }

	ITutorialHighLightFinder HighLightFinder { get; }

	void SetHighLightFinder(ITutorialHighLightFinder finder);

	void SetStep(string stepName, TutorialSequences sequence);

	void SetButtonCallBack(Action callback);

	void OnButtonPress();

	void ShowSelectRiderMessage(Action callback);

	void Reset();

	void ResetStep();
}
