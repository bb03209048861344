using UnityEngine;

/// <summary>
/// An indicator of the HUD: a label that is redrawn whenever its value changes, checked every
/// frame, and an optional action button.
/// </summary>
public abstract class HudIndicatorBase : MonoBehaviour
{
	[SerializeField]
	protected UILabel label;

	[SerializeField]
	private UIButtonBase actionButton;

	public virtual bool IsVisible
	{
		get { return gameObject.activeSelf; }
		set { gameObject.SetActive(value); }
	}

	public abstract bool ValueChangedSinceLastUpdate { get; }

	public abstract void Refresh();

	private void Awake()
	{
		InitializeComponents();
	}

	private void OnDestroy()
	{
		if (actionButton != null)
		{
			actionButton.Pressed -= OnActionButtonPressed;
		}
	}

	protected virtual void InitializeComponents()
	{
		if (actionButton != null)
		{
			actionButton.Pressed += OnActionButtonPressed;
		}
	}

	protected virtual void Update()
	{
		if (ValueChangedSinceLastUpdate)
		{
			Refresh();
		}
	}

	private void OnActionButtonPressed(IPressable button)
	{
		ProcessAfterActionButtonPressed();
	}

	/// <summary>
	/// What the indicator does when its action button is pressed.
	/// </summary>
	protected virtual void ProcessAfterActionButtonPressed()
	{
	}
}
