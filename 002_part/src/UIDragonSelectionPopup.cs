/// <summary>
/// A window where the player picks dragons from a list of available ones into a bar of active
/// ones. Pressing a card selects its dragon; removing a dragon from the bar unselects it.
/// </summary>
public abstract class UIDragonSelectionPopup<T> : UIPopUpBase where T : UIDragonItemBaseCard
{
	protected abstract UIActiveDragonsBar ActiveDragonsBar { get; }

	protected abstract UIDragonButtonsList<T> AvailableDragonsList { get; }

	protected UIDragonInfo UIDragonInfo
	{
		get { return Locator.UIForMyTown.ServiceLocator.GetService<UIDragonInfo>(); }
	}

	protected override void Awake()
	{
		base.Awake();
		SetDelegates();
	}

	protected override void OnDestroy()
	{
		ActiveDragonsBar.DragonRemoved -= OnActiveDragonUnselected;
		AvailableDragonsList.UnSetDelegates();
		base.OnDestroy();
	}

	protected virtual void SetDelegates()
	{
		ActiveDragonsBar.DragonRemoved += OnActiveDragonUnselected;
	}

	protected virtual void OnDragonSelected(IDragonLoadingData dragonData)
	{
		RefreshSelectedDragons();
	}

	/// <summary>
	/// The bar redraws itself once its listeners have handled the removal.
	/// </summary>
	protected virtual void OnActiveDragonUnselected(IDragonLoadingData dragonData)
	{
	}

	protected void RefreshSelectedDragons()
	{
		ActiveDragonsBar.RefreshSelectedDragons();
	}
}
