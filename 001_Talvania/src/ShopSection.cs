using UnityEngine;

/// <summary>
/// A section of the shop: a scrolling list of items. The section fills its list once, and
/// refreshes its items whenever the game asks.
/// </summary>
public abstract class ShopSection : MonoBehaviour
{
	[SerializeField]
	protected UIScrollList list;

	protected virtual void Awake()
	{
		InitializeComponents();
	}

	/// <summary>
	/// Brings the items up to date with the town.
	/// </summary>
	public void Refresh()
	{
		RefreshItems();
	}

	protected virtual void InitializeComponents()
	{
	}

	protected abstract void InitializeList();

	protected virtual void RefreshItems()
	{
	}
}
