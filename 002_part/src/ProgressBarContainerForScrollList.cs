using UnityEngine;

/// <summary>
/// A progress bar for an item of a scroll list. The list places its items itself, so the bar is
/// made apart from the item and attached to it once the list has placed it.
/// </summary>
public class ProgressBarContainerForScrollList
{
	private UIProgressBar progressBarPrefab;

	public ProgressBarContainerForScrollList(UIProgressBar progressBarPrefab)
	{
		this.progressBarPrefab = progressBarPrefab;
	}

	/// <summary>
	/// Null until AssertProgressBar makes the bar.
	/// </summary>
	public UIProgressBar BarObject { get; private set; }

	public bool IsVisible
	{
		get { return BarObject.gameObject.activeSelf; }
		set { BarObject.gameObject.SetActive(value); }
	}

	/// <summary>
	/// The bar's fill, from 0 to 1.
	/// </summary>
	public float Value
	{
		get { return BarObject.Value; }
		set { BarObject.Value = value; }
	}

	/// <summary>
	/// Makes the bar from the prefab if it is not made yet, under the parent when one is given.
	/// </summary>
	public void AssertProgressBar(Transform parent = null)
	{
		if (BarObject == null)
		{
			BarObject = Object.Instantiate(progressBarPrefab) as UIProgressBar;
			if (parent != null)
			{
				BarObject.transform.parent = parent;
			}
		}
	}

	/// <summary>
	/// Attaches the bar to the placed item, at the offset from it.
	/// </summary>
	public void OnSetupComplete(Transform parent, Vector3 offset)
	{
		BarObject.transform.parent = parent;
		BarObject.transform.localPosition = offset;
	}
}
