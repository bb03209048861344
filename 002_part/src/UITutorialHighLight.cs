using UnityEngine;

/// <summary>
/// Highlights a button of the interface. While shown, a fake copy of the button (buttonFake) sits
/// over the tutorial's overlay with the signal next to it; pressing it presses the real button
/// through, unless a subclass does otherwise.
/// </summary>
public abstract class UITutorialHighLight : UITutorialHighLightBase
{
	#region SerializeFields
	[SerializeField]
	protected UIButtonBase buttonFake;
	[SerializeField]
	private UIButtonBase button;
	#endregion SerializeFields

	/// <summary>
	/// The fake button, as what is pressed.
	/// </summary>
	protected IPressable presable;

	#region Methods
	/// <summary>
	/// May run again for each set up of the element: the presses are listened to once and the
	/// signal is made once. Outside the tutorial, where there is no tutorial panel, nothing is done.
	/// </summary>
	protected override void Initialize()
	{
		base.Initialize();
		if (uiTutorial == null)
		{
			return;
		}

		presable = buttonFake;
		buttonFake.Pressed -= OnButtonFakePressed;
		buttonFake.Pressed += OnButtonFakePressed;
		if (button != null)
		{
			button.Pressed -= OnButtonPressed;
			button.Pressed += OnButtonPressed;
		}
		buttonFake.IsVisible = false;
		if (spriteSignal == null)
		{
			InstanceSignal();
		}
	}

	private void InstanceSignal()
	{
		spriteSignal = Instantiate(uiTutorial.GetPrefabSign(Signal.Type)) as UITutorialSpriteAnimation;
		spriteSignal.transform.parent = transform;
		spriteSignal.transform.localRotation = Quaternion.identity;
		spriteSignal.Hide();
	}

	/// <summary>
	/// Shows the fake button where the highlight is, and the signal next to it.
	/// </summary>
	public override void Active()
	{
		buttonFake.IsVisible = true;
		spriteSignal.Show(MyPosition + Signal.OffsetPosition, Signal.Scale);
	}

	public override void Desactive()
	{
		if (spriteSignal != null)
		{
			spriteSignal.Hide();
		}
		ResetButton();
	}

	/// <summary>
	/// Hides the fake button and puts it back over the highlight.
	/// </summary>
	protected virtual void ResetButton()
	{
		buttonFake.IsVisible = false;
		buttonFake.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Presses the real button, as if the player had reached it through the overlay. That press
	/// does not count as one of the real button (OnButtonPressed).
	/// </summary>
	protected virtual void OnButtonFakePressed(IPressable preseable)
	{
		if (button != null)
		{
			button.Pressed -= OnButtonPressed;
			button.OnPressedHandleEvent();
			button.Pressed += OnButtonPressed;
		}
	}

	/// <summary>
	/// The real button was pressed; subclasses may tell the tutorial.
	/// </summary>
	protected virtual void OnButtonPressed(IPressable preseable)
	{
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (buttonFake != null)
		{
			buttonFake.Pressed -= OnButtonFakePressed;
		}
		if (button != null)
		{
			button.Pressed -= OnButtonPressed;
		}
	}
	#endregion Methods
}
