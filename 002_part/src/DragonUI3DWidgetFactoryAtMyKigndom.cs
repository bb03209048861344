/*
 * Extends the town widget factory for dragon nest buildings. CreateElementHud gives such a
 * building a HudDragonNest on a new GameObject named "Hud" instead of the base HUD. During setup,
 * that HUD gets a resource bubble and its press handler before the base setup runs. Any other
 * building goes straight to the base behaviour.
 */
using UnityEngine;

[System.Serializable]
public class DragonUI3DWidgetFactoryAtMyKigndom : UI3DWidgetFactoryAtMyTown 
{
	#region MonoBehaviour

	[SerializeField] private UIAttackableTroopMessage uiTroopsMessage;
	#endregion

	protected override HudPlaceableBuilding CreateElementHud(PlaceablePlacedElement building)
	{
		if (building is PlaceableDragonNest)
		{
			GameObject prefab = new GameObject("Hud");
			return prefab.AddComponent<HudDragonNest>();
		}
		return base.CreateElementHud(building);
	}

	protected override void SetUpElementHud(ref HudPlaceableBuilding hud, PlaceablePlacedElement building)
	{
		if (hud is HudDragonNest)
		{
			// The hud is reassigned through ref, so the base setup sees the configured instance.
			hud = CreateHudPlaceableDragonNestComponents(hud);
		}
		base.SetUpElementHud(ref hud, building);
	}

	private HudPlaceableBuilding CreateHudPlaceableDragonNestComponents(HudPlaceableBuilding hud)
	{
		HudDragonNest hudTreasury = hud as HudDragonNest;
		if (hudTreasury != null)
		{
			hudTreasury.bubble = CreateResourceBubble();
			hudTreasury.SetPressedDelegate();
		}
		return hudTreasury;
	}
}
