/*
 * Recycles a small set of item contents across a scroll list that holds one hidden container per
 * data item. Show creates every container and up to maxItemOnView contents, then fills the window
 * LowItemIndex..HighItemIndex. A container's EnableDelegate calls CheckItems with an index.
 * Reaching either edge slides the window by one and hands the leaving item's content to the
 * entering one; a jump past the edges rebuilds the window. SetIntanciator must be called before
 * Show.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class DynamicListController  
{
	#region MonoBehaviour

	[SerializeField] protected UIScrollList scrollList;
	/// <summary>
	/// Number of contents kept alive, which is also the window size in data items.
	/// </summary>
	[SerializeField] protected int maxItemOnView = 7;
	#endregion

	protected IDynamicListItemsInstanciator instanciator;
	protected List<IDataItem> setupData;
	protected List<IItemContainer> itemsContainer = new List<IItemContainer>();
	protected List<IItemContent> itemsContent = new List<IItemContent>();

	/// <summary>
	/// Inclusive bounds of the data items that currently hold content.
	/// </summary>
	private int lowItemIndex;
	private int highItemIndex;

	public Action<IItemContent> ItemSetupDelegate;
	public Action<IItemContent> ItemSelectedDelegate;
	public List<IDataItem> SetupData{ get{return setupData;}}
	public List<IItemContent> ItemsContent{ get{return itemsContent;}}

	protected int LowItemIndex
	{
		get{return lowItemIndex; }
		// Clamped so it is never below 0.
		set{lowItemIndex = (value > 0) ? value : 0;}
	}

	protected int HighItemIndex
	{
		get{return highItemIndex; }
		// Clamped to the last data index, e.g. 3 items with a window of 7 from 0 give 2; with no
		// items it becomes -1.
		set{highItemIndex = (value < setupData.Count) ? value : setupData.Count - 1;}
	}

	public void CheckListSize()
	{
		// Keeps the viewable height but sets the width to the screen width.
		int x = (int)Locator.UIForMyTown.ScreenSize.x;
		int y = (int)scrollList.viewableArea.y;

		scrollList.viewableArea = new Vector2(x,y);
	}

	public void UpdateScroll()
	{
		scrollList.UpdateCamera();
	}

	public void SetIntanciator(IDynamicListItemsInstanciator instanciator)
	{
		this.instanciator = instanciator;
	}

	public void Show(List<IDataItem> setupData)
	{
		this.setupData = setupData;
		Show();
	}

	private void Show()
	{
		InstantiateForFirstTime();
		RefreshItems();
	}

	private void InstantiateForFirstTime()
	{
		// Clear resets the window to start at 0 before contents are created, so
		// InstantiateInfoItems counts the clamped HighItemIndex; setupData must already be set.
		Clear();
		InstantiateEmptyItems();
		InstantiateInfoItems();
	}

	private void Clear()
	{
		RefreshIndex(0);
		ClearList();
		itemsContainer.Clear();
		itemsContent.Clear();
	}

	private void ClearList()
	{
		HideItemsContainer();
		// Contents are destroyed, containers hidden, and the scroll list emptied; the caller then
		// drops both lists.
		DeleteItemsContnent();
		scrollList.ClearList(true);
	}

	private void DeleteItemsContnent()
	{
		foreach(var content in itemsContent)
		{
			if(content != null)
			{
				GameObject.Destroy(content.GameObject);
			}
		}
	}

	protected void HideItemsContainer()
	{
		foreach(var container in itemsContainer)
		{
			container.Hide();
		}
	}
	
	protected void CheckItems(int index)
	{
		CheckItemsOnNormalCase(index);
		CheckItemsOnSpecialCase(index);
	}

	private void CheckItemsOnNormalCase(int index)
	{
		// Example of a move down: window 0-6 and index 6 hand item 0's content to item 7, giving
		// window 1-7.
		if(index == HighItemIndex && HighItemIndex+1 < setupData.Count)
		{
			SwapItemInfo(LowItemIndex, HighItemIndex + 1);
			HighItemIndex++;
			LowItemIndex++;
		}
		else if(index == LowItemIndex-1)
		{
			// Example of a move up: window 1-7 and index 0 hand item 7's content to item 0, giving
			// window 0-6.
			SwapItemInfo(HighItemIndex ,LowItemIndex - 1);
			HighItemIndex--;
			LowItemIndex--;
		}
	}

	private void SwapItemInfo(int indexHide, int indexShow)
	{
		// The content of the container being hidden is reused rather than created anew.
		IItemContent content = itemsContainer[indexHide].Content;
		itemsContainer[indexHide].Hide();

		SetUpItem(setupData[indexShow],content,itemsContainer[indexShow]);
	}

	protected void SetUpItem(IDataItem data, IItemContent content, IItemContainer container)
	{
		content.SetUp(data);
		if(ItemSetupDelegate != null)
		{
			ItemSetupDelegate(content);
		}
		container.Show(content);
	}

	private void CheckItemsOnSpecialCase(int index)
	{
		// Jumps beyond the edges rebuild the whole window. With 7 views and index 20, the window
		// becomes 14-20.
		if(index < LowItemIndex - 1)
		{
			RefreshList(index);
		}
		else if(index > HighItemIndex)
		{
			RefreshList(index - maxItemOnView + 1);
		}
	}

	protected void RefreshList(int index)
	{
		HideItemsContainer();
		RefreshIndex(index);
		RefreshItems();
	}

	private void RefreshIndex(int startIndex)
	{
		LowItemIndex = startIndex;
		// Example: a start of 5 with 7 views gives 5-11, cut to the last index if the data is
		// shorter.
		HighItemIndex = LowItemIndex + maxItemOnView-1;
	}

	protected void RefreshItems()
	{
		int index = 0;

		for(int i = LowItemIndex; i <= HighItemIndex; i++)
		{
			// Contents are taken in order while containers are addressed by data index, so content
			// k serves data item LowItemIndex+k.
			IItemContent content = itemsContent[index];
			content.SetUp(setupData[i]);

			if(ItemSetupDelegate != null)
			{
				ItemSetupDelegate(content);
			}

			itemsContainer[i].Show(content);
			scrollList.ScanTexts(itemsContainer[i] as UIListItemContainer);
			index++;
		}
	}

	private void InstantiateEmptyItems()
	{
		for(int i = 0; i < setupData.Count; i++)
			{
				CreateItemContainer();
			}
	}

	private void CreateItemContainer()
	{
		IItemContainer container = instanciator.InstanciateItemContainer();
		itemsContainer.Add(container);
		scrollList.AddItem(container.GameObject);
		container.Hide();

		// Every container reports to CheckItems, which drives the recycling.
		container.EnableDelegate += CheckItems;
	}
	
	private void InstantiateInfoItems()
	{
		for(int i = 0; i <= HighItemIndex; i++)
		{
			CreateItemContent();
		}
	}

	private void CreateItemContent()
	{
		IItemContent content = instanciator.InstanciateItemContent();
		itemsContent.Add(content);
		// The delegate's value at this moment is added, so ItemSelectedDelegate must be set before
		// Show; reassigning it later does not reach existing contents.
		content.SelectedDelegate += ItemSelectedDelegate;
	}


}
