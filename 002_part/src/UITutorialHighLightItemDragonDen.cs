/*
 * Highlights a dragon den entry by matching subtype, family and list index. Setup data is stored
 * and checked a tenth of a second later.
 */
using System;
using UnityEngine;

public class UITutorialHighLightItemDragonDen : UITutorialHighLight
{
	#region SerializeFields		
	[SerializeField]
	private DragonSubtype dragonSubtype;
	[SerializeField]
	private DragonFamily dragonFamily;
	[SerializeField]
	private int index;
	[SerializeField]
	private UIDragonDenItemButton dragonDenItemButton;
	private DragonSubtype itemDragonSubtype;
	private DragonFamily itemDragonFamily;
	private UIListItemContainer itemContainer;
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
		dragonDenItemButton.SetUpDelegate += this.OnSetUp;
	}
	
	/// <summary>
	/// Only the latest setup values are kept. If several setups arrive within 0.1 seconds, each
	/// deferred check compares the last stored values.
	/// </summary>
	private void OnSetUp(DragonSubtype dragonSubtype, DragonFamily family, UIListItemContainer itemContainer)
	{
		
		this.itemDragonSubtype = dragonSubtype;
		this.itemDragonFamily = family;
		this.itemContainer = itemContainer;
		Invoke(Helpers.NameOf(CheckInitilialize), 0.1f);
	}

	private void CheckInitilialize()
	{
		// All three values must match, so the right dragon at a different list index does not
		// initialize. The handler is removed only on success.
		if(this.dragonSubtype == itemDragonSubtype && dragonFamily == itemDragonFamily && index == itemContainer.Index)
		{
			Initialize();
			dragonDenItemButton.SetUpDelegate -= this.OnSetUp;
		}
	}

	protected override void OnButtonFakePressed (IPressable preseable)
	{
		base.OnButtonFakePressed(preseable);
		Locator.Instance.Tutorial.OnButtonPress();
	}

	#endregion Methods
}
