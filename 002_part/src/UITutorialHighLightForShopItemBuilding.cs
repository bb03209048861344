/*
 * Highlights one building in the shop list. It initializes only after the item is set up with the
 * configured subtype, and activation schedules a scroll that brings the item into view.
 */
using System;
using UnityEngine;

public class UITutorialHighLightForShopItemBuilding : UITutorialHighLight
{
	#region SerializeFields		
	[SerializeField]
	private BuildingSubtype buildingSubtype;
	[SerializeField]
	private ShopItemBuilding shopItemBuilding;
	[SerializeField]
	private int numberOfItemVisibles = 2;
	private UIListItemContainer listItemContainer;
	#endregion SerializeFields
	
	public override Vector3 MyPosition
	{
		get
		{
			return this.transform.position;
		}
		set
		{
			this.transform.position = value;
		}
	}

	#region Methods
	private void Awake()
	{
		shopItemBuilding.OnSetUpDelegate += this.OnSetUp;
		listItemContainer = shopItemBuilding.GetComponent<UIListItemContainer>();
	}
	
	/// <summary>
	/// The subtype arrives as an int, so the configured enum is cast before comparing. The handler
	/// is removed after the first match.
	/// </summary>
	private void OnSetUp(int subType)
	{
		if(subType == (int)this.buildingSubtype)
		{
			Initialize ();
			shopItemBuilding.OnSetUpDelegate -= this.OnSetUp;
		}
	}

	public override void Active ()
	{
		base.Active ();
		// Unity's name-based Invoke defers the scroll by half a second.
		Invoke(Helpers.NameOf(MoveScrollistToItem), 0.5f);
		this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 0);
	}

	/// <summary>
	/// Resets to the top and repositions before deciding. With numberOfItemVisibles at 2, index 3
	/// is scrolled to while index 2 stays at the top.
	/// </summary>
	private void MoveScrollistToItem()
	{
		listItemContainer.GetScrollList().ScrollPosition = 0;
		listItemContainer.GetScrollList().RepositionItems();
		if(listItemContainer.Index > numberOfItemVisibles)
		{
			listItemContainer.GetScrollList().ScrollToItem(listItemContainer.Index, 0.0f);
		}
	}

	protected override void ResetButton ()
	{
		base.ResetButton ();
		this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 0);
	}
	#endregion Methods
}
