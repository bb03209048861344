/// <summary>
/// A building that gives the town a builder: it works on one element at a time (a construction,
/// an upgrade, a hunt) until it is released.
/// </summary>
public abstract class PlaceableBuilderBuilding : PlaceableBuildingBase
{
	private PlaceableElement elementWorkingOn;

	/// <summary>
	/// The element the builder works on; null while it is free.
	/// </summary>
	public PlaceableElement ElementToWorkOn
	{
		get { return elementWorkingOn; }
	}

	public bool IsAvailable
	{
		get { return elementWorkingOn == null; }
	}

	public bool IsWorkingOn(PlaceableElement element)
	{
		return element != null && elementWorkingOn == element;
	}

	/// <summary>
	/// isLoadingTown is true while the town loads the works already in progress.
	/// </summary>
	public virtual void Employ(PlaceableElement elementToWorkOn, bool isLoadingTown)
	{
		elementWorkingOn = elementToWorkOn;
	}

	public virtual void Release()
	{
		elementWorkingOn = null;
	}

	/// <summary>
	/// Called when any element of the town starts moving.
	/// </summary>
	public virtual void OnRelocationStarted(PlaceableElement element)
	{
	}

	public virtual void OnRelocationEnded(PlaceableElement element)
	{
	}
}
