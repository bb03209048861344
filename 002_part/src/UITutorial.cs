using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorial's panel. Each step shows what its descriptor in UITutorialStepConfig says: the
/// messages (generic, fairy, void dragon, ShacklePeak wizard), the fairy's button and the overlay.
/// The step that waits for a press gets it through OnButtonPress, from the fairy's button or from a
/// highlighted button. The highlights of the step are shown through the highlight finder.
/// </summary>
public class UITutorial : MonoBehaviour, IUITutorialStept
{
	[SerializeField]
	private GameObject container;
	[SerializeField]
	private UILabel message;
	[SerializeField]
	private UILabel fairyMessage;
	[SerializeField]
	private UIButtonBase fairyMessageButton;
	[SerializeField]
	private UILabel voidDragonMessage;
	[SerializeField]
	private UILabel shacklePeakWizardMessage;
	[SerializeField]
	private GameObject overlay;
	[SerializeField]
	private GameObject overlay3D;
	[SerializeField]
	private GameObject transparentOverlay;
	/// <summary>
	/// The highlights' signal prefabs, by HighLightSignalType.
	/// </summary>
	[SerializeField]
	private List<UITutorialSpriteAnimation> signPrefabs = new List<UITutorialSpriteAnimation>();

	private ITutorialHighLightFinder highLightFinder;
	private UITutorialStepDescriptor currentStep;
	private Action buttonCallback;

	public bool IsVisible
	{
		get { return container.activeSelf; }
		set { container.SetActive(value); }
	}

	public ITutorialHighLightFinder HighLightFinder
	{
		get { return highLightFinder; }
	}

	public void SetHighLightFinder(ITutorialHighLightFinder finder)
	{
		highLightFinder = finder;
	}

	#region MonoBehaviour

	void Awake()
	{
		if (fairyMessageButton != null)
		{
			fairyMessageButton.Pressed += OnFairyMessageButtonPressed;
		}
		HideStep();
	}

	void OnDestroy()
	{
		if (fairyMessageButton != null)
		{
			fairyMessageButton.Pressed -= OnFairyMessageButtonPressed;
		}
	}

	#endregion

	/// <summary>
	/// Shows the step's highlights, messages and overlay. A step with no descriptor shows no
	/// message.
	/// </summary>
	public void SetStep(string stepName, TutorialSequences sequence)
	{
		if (highLightFinder != null)
		{
			highLightFinder.ShowHighLights(sequence, stepName);
		}
		currentStep = UITutorialStepConfig.Instance.GetStepsConfig(sequence, stepName);
		if (currentStep == null)
		{
			Debug.LogWarning("No tutorial step " + stepName + " in " + sequence);
			HideStep();
			return;
		}
		ShowMessage(message, currentStep.IsVisibleMessage, currentStep.KeyMessage);
		ShowMessage(fairyMessage, currentStep.IsVisibleFairyMessage, currentStep.KeyFairyMessage);
		ShowMessage(voidDragonMessage, currentStep.IsVisibleVoidDragonMessage, currentStep.KeyVoidDragonMessage);
		ShowMessage(shacklePeakWizardMessage, currentStep.IsVisibleShacklePeakWizardMessage, currentStep.KeyShacklePeakWizardMessage);
		SetActive(fairyMessageButton, currentStep.IsVisibleFairyMessageBtn);
		ShowOverlay(currentStep.OverlaySettings);
	}

	/// <summary>
	/// The callback runs on every press until the step is reset.
	/// </summary>
	public void SetButtonCallBack(Action callback)
	{
		buttonCallback = callback;
	}

	public void OnButtonPress()
	{
		if (buttonCallback != null)
		{
			buttonCallback();
		}
	}

	/// <summary>
	/// Opens the rider selection of the player's town; the callback runs once a rider is chosen.
	/// </summary>
	public void ShowSelectRiderMessage(Action callback)
	{
		UIMessageSelectRider messageSelectRider = Locator.UIForMyTown.ServiceLocator.GetService<UIMessageSelectRider>();
		messageSelectRider.RiderSelected = () =>
		{
			messageSelectRider.IsVisible = false;
			callback();
		};
		messageSelectRider.ShowForSelect();
	}

	/// <summary>
	/// Takes the step's overlay away, so the screen below it can be used (the rider's window, the
	/// level); the step's messages, its button and its callback stay.
	/// </summary>
	public void Reset()
	{
		ShowOverlay(null);
	}

	/// <summary>
	/// Ends the step: hides what it showed, its highlights too, and forgets it and its button
	/// callback.
	/// </summary>
	public void ResetStep()
	{
		HideStep();
		if (highLightFinder != null)
		{
			highLightFinder.HideHighLights();
		}
		currentStep = null;
		buttonCallback = null;
	}

	/// <summary>
	/// The prefab of the signal of that type.
	/// </summary>
	public UITutorialSpriteAnimation GetPrefabSign(HighLightSignalType signalType)
	{
		return signPrefabs[(int)signalType];
	}

	private void OnFairyMessageButtonPressed(IPressable button)
	{
		OnButtonPress();
	}

	private void HideStep()
	{
		SetActive(message, false);
		SetActive(fairyMessage, false);
		SetActive(fairyMessageButton, false);
		SetActive(voidDragonMessage, false);
		SetActive(shacklePeakWizardMessage, false);
		ShowOverlay(null);
	}

	private void ShowMessage(UILabel label, bool isVisible, string key)
	{
		SetActive(label, isVisible);
		if (label != null && isVisible)
		{
			label.LocalizationKey = key;
		}
	}

	/// <summary>
	/// Only the overlay that the settings name is shown, at their position; null hides them all.
	/// </summary>
	private void ShowOverlay(UIOverlaySettings settings)
	{
		bool isVisible = settings != null && settings.IsVisibleOverlay;
		GameObject shown = null;
		if (isVisible)
		{
			shown = settings.TransparentOverlay ? transparentOverlay : (settings.IsOverlay3D ? overlay3D : overlay);
		}
		foreach (GameObject each in new GameObject[] { overlay, overlay3D, transparentOverlay })
		{
			if (each != null)
			{
				each.SetActive(each == shown);
			}
		}
		if (shown != null)
		{
			shown.transform.localPosition = settings.PositionOverlay;
		}
	}

	private static void SetActive(Component component, bool isActive)
	{
		if (component != null)
		{
			component.gameObject.SetActive(isActive);
		}
	}
}
