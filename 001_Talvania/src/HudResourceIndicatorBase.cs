using UnityEngine;

/// <summary>
/// A HUD counter of one resource type. Each frame it asks whether the amount changed; when it did,
/// the subclass reads the new amount into current and the label shows it.
/// </summary>
public abstract class HudResourceIndicatorBase : MonoBehaviour
{
	[SerializeField]
	protected int resourceType;

	[SerializeField]
	protected UILabel label;

	/// <summary>
	/// The amount the label shows; -1 before the first refresh, so the first check sees a change.
	/// </summary>
	protected int lastValue = -1;

	protected int current;

	public abstract bool ValueChangedResourceAmount();

	/// <summary>
	/// Reads the amount now into current.
	/// </summary>
	public abstract void RefreshComponents();

	protected virtual void Update()
	{
		if (ValueChangedResourceAmount())
		{
			RefreshComponents();
			lastValue = current;
			label.Text = current.ToString();
		}
	}
}
