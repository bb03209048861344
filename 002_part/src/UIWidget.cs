using UnityEngine;

/// <summary>
/// A part of a window or of the HUD that shows and hides on its own. Subclasses set themselves up
/// in InitializeComponents, which Awake runs.
/// </summary>
public abstract class UIWidget : MonoBehaviour
{
	public abstract bool IsVisible { get; set; }

	protected virtual void Awake()
	{
		InitializeComponents();
	}

	protected abstract void InitializeComponents();
}
