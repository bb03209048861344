using UnityEngine;

/// <summary>
/// Makes the HUDs that follow the elements of a replayed town: a building HUD for a building, an
/// element HUD for a troop. A game's factory gives its own troops their own HUDs.
/// </summary>
public class UI3DWidgetFactoryAtReplayTown : ScriptableObject
{
	/// <summary>
	/// A troop's HUD is set up as a troop's before it takes its element.
	/// </summary>
	public HudSceneElement CreateHud(SceneElementForReplay element)
	{
		HudSceneElement hud = CreateElementHud(element);
		if (element.ElementType == ElementType.Troop)
		{
			SetUpTroopHud(ref hud, element);
		}
		hud.SetUp(element);
		return hud;
	}

	protected virtual HudSceneElement CreateElementHud(SceneElementForReplay element)
	{
		GameObject hudObject = new GameObject("Hud");
		if (element.ElementType == ElementType.Troop)
		{
			return hudObject.AddComponent<HudSceneElement>();
		}
		return hudObject.AddComponent<HudSceneBuilding>();
	}

	/// <summary>
	/// A troop's HUD needs nothing beyond its element's here.
	/// </summary>
	protected virtual void SetUpTroopHud(ref HudSceneElement hud, SceneElementForReplay element)
	{
	}
}
