/*
 * Breeding tunnel building that adds a breed button to its contextual bar, opens the dragon
 * breeding screen when the button is pressed, and plays a breeding effect on request. Dragon data
 * comes from a BreedingDragonSelector, which reads the tunnel back from the current selection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlaceableBreedingTunnel : PlaceableBuildingBase
{
	[SerializeField]
	BuildingSubtype subtype;
	[SerializeField]
	ResourceType breedingCostResourceType;
	[SerializeField]
	BreedEffect breedEffect;

	public override int Subtype { get { return (int)subtype; } }

	public ResourceType BreedingCostResourceType { get { return breedingCostResourceType; } }

	BreedingDragonSelector breedingDragonSelector = new BreedingDragonSelector();


	protected override List<ContextualBarButtonData> CreateContextualButtons()
	{
		var buttonList = base.CreateContextualButtons();

		// The breed button is left out while the tunnel is being upgraded.
		if (!IsUpgradeActive)
		{
			int buttonType = UIWrapper.Instance.GetBreedButtonType();
			ContextualBarButtonData buttonData = UIWrapper.Instance.GetContextualBarButtonData(buttonType);

			buttonList.Add(buttonData);
		}
		return buttonList;
	}

	public override void OnContextualButtonPressed(int buttonType)
	{
		base.OnContextualButtonPressed(buttonType);
		if (buttonType == UIWrapper.Instance.GetBreedButtonType())
		{
			Locator.UIForMyTown.ServiceLocator.GetService<UIDragonBreeding>().IsVisible = true;
		}
	}

	public List<DragonBreedingItemData> DragonsData {
		get { return breedingDragonSelector.DragonsData; }
	}

	public void PlayEffect(Action onEndEffect) {
		// Passes the building's audio source and the completion callback to the effect.
		breedEffect.Play(this.BasicInfo.audio, onEndEffect);
	}
	
	public void DisableEffectInterpolation () {
		breedEffect.DisableInterpolation();
	}
}
