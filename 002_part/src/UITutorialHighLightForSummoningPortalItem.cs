/*
 * Highlights one troop entry in the summoning portal list. A setup with the configured troop
 * subtype initializes it. Activation arms inputUtils on buttonFake and schedules a scroll to the
 * entry. Fake presses reaching the override also notify the tutorial.
 */
using System;
using UnityEngine;

public class UITutorialHighLightForSummoningPortalItem : UITutorialHighLight
{
	#region SerializeFields		
	[SerializeField]
	private TroopSubtype troopSubtype;
	[SerializeField]
	private DragonButtonTroop troopItem;
	[SerializeField]
	private int numberOfItemVisibles = 2;
	private UIListItemContainer listItemContainer;
	private InputUtils inputUtils = new InputUtils();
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
		troopItem.SetupDelegate += this.OnSetUp;
		listItemContainer = troopItem.GetComponent<UIListItemContainer>();
		inputUtils.PressDelegate += this.ButtonPress;
	}
	
	/// <summary>
	/// Sends presses detected by inputUtils through the same fake press path as the base highlight.
	/// </summary>
	private void ButtonPress()
	{
		this.OnButtonFakePressed(presable);
	}

	private void OnSetUp(int subType)
	{
		if(subType == (int)this.troopSubtype)
		{
			Initialize ();
			troopItem.SetupDelegate -= this.OnSetUp;
		}
	}

	protected override void OnButtonFakePressed (IPressable preseable)
	{
		base.OnButtonFakePressed(preseable);
		Locator.Instance.Tutorial.OnButtonPress();
	}

	public override void Active ()
	{
		base.Active ();
		inputUtils.SetUp(buttonFake, 0.2f, 1);
		Invoke(Helpers.NameOf(MoveScrollistToItem), 0.5f);
		this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, 0);
	}

	public override void Desactive ()
	{
		base.Desactive ();
		inputUtils.PressDelegate -= this.ButtonPress;
	}

	/// <summary>
	/// Resets to the top and repositions, then scrolls only when Index exceeds
	/// numberOfItemVisibles. With the default of 2, index 1 stays at the top.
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
	#endregion Methods
}
