using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolling list of dragon cards, one for each dragon it is set up with. Each card is set up
/// and given its delegates as the list shows it; the info delegate is shared by all the cards.
/// </summary>
public abstract class UIDragonButtonsList<T> : MonoBehaviour, IDynamicListItemsInstanciator where T : UIDragonItemBaseCard
{
	[SerializeField]
	private DynamicListController listController = new DynamicListController();

	[SerializeField]
	private UIDragonListItemContainer itemContainerPrefab;

	private Action<IDragonLoadingData> infoPressedDelegate;

	protected List<DragonLoadingData> DragonsData { get; private set; }

	protected virtual void Awake()
	{
		DragonsData = new List<DragonLoadingData>();
		listController.SetIntanciator(this);
		listController.ItemSetupDelegate = OnItemSetup;
	}

	public void Setup(List<DragonLoadingData> dragonsData)
	{
		DragonsData = dragonsData;
		listController.Show(dragonsData.ConvertAll<IDataItem>(d => d));
	}

	public IItemContainer InstanciateItemContainer()
	{
		return Instantiate(itemContainerPrefab) as UIDragonListItemContainer;
	}

	public abstract IItemContent InstanciateItemContent();

	private void OnItemSetup(IItemContent content)
	{
		T item = (T)content;
		SetupItem(item, item.DragonLoadingData);
		SetUpButtonDelegates(item);
	}

	protected virtual void SetupItem(T item, DragonLoadingData dragonData)
	{
	}

	protected virtual void SetUpButtonDelegates(T item)
	{
		item.SetInfoPressedDelegate(infoPressedDelegate);
	}

	public void SetInfoPressedDelegate(Action<IDragonLoadingData> infoPressedDelegate)
	{
		this.infoPressedDelegate = infoPressedDelegate;
	}

	/// <summary>
	/// The shown card of the dragon, or null when the dragon's card is not shown now.
	/// </summary>
	protected T FindDragonItem(IDragonLoadingData dragonData)
	{
		foreach (IItemContent content in listController.ItemsContent)
		{
			T item = (T)content;
			if (item.DragonLoadingData != null && item.DragonLoadingData.Id == dragonData.Id)
			{
				return item;
			}
		}
		return null;
	}

	public virtual void UnSetDelegates()
	{
		infoPressedDelegate = null;
		foreach (IItemContent content in listController.ItemsContent)
		{
			((T)content).UnsetDelegates();
		}
	}
}
