/*
 * Picks the ground selection colour that matches the current level's dragon family from the colour
 * settings.
 */
using Talvania.Utils;
using UnityEngine;

public class RadiusColorByKingdom
{
    Color radiusColorInKingdom;

    /// <summary>
    /// Re-reads the current family on every call, so the result follows level changes.
    /// </summary>
    public Color GetColorOfCurrentKingdom ()
	{
        SetColorByKingdom(DragonLevelLoader.Instance.CurrentLevelDragonFamily);
	
		return radiusColorInKingdom;
	}
	
	private void SetColorByKingdom (DragonFamily kingom)
	{
		switch(kingom)
		{
		case DragonFamily.Air:
			radiusColorInKingdom = ColorSettings.Instance.GroundColor.ColorSelectedAtAirKingdom;
			break;
		case DragonFamily.Earth:
			radiusColorInKingdom = ColorSettings.Instance.GroundColor.ColorSelectedAtEarthingdom;
			break;
		case DragonFamily.Fire:
			radiusColorInKingdom = ColorSettings.Instance.GroundColor.ColorSelectedAtFireKingdom;
			break;
		case DragonFamily.Water:
			radiusColorInKingdom = ColorSettings.Instance.GroundColor.ColorSelectedAtWaterKingdom;
			break;
		// Any other family, for example Invalid, falls back to the fire colour.
		default:
			radiusColorInKingdom = ColorSettings.Instance.GroundColor.ColorSelectedAtFireKingdom;
			break;
		}
	}
}
