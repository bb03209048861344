/*
 * Picks the ground highlight color from ColorSettings for the dragon family of the currently
 * loaded level. Each GetColorOfCurrentKingdom call recomputes the color instead of reusing the
 * stored field.
 */
using UnityEngine;

public class HighLightGroundColorByKingdom
{
	private Color groundColorInKingdom;

	public Color GetColorOfCurrentKingdom()
	{
		SetColorByKingdom(DragonLevelLoader.Instance.CurrentLevelDragonFamily);
		return groundColorInKingdom;
	}

	private void SetColorByKingdom(DragonFamily kingom)
	{
		switch(kingom)
		{
		case DragonFamily.Air:
			groundColorInKingdom =  ColorSettings.Instance.GroundColor.ColorSelectedAtAirKingdom;
			break;
		case DragonFamily.Earth:
			groundColorInKingdom = ColorSettings.Instance.GroundColor.ColorSelectedAtEarthingdom;
			break;
		case DragonFamily.Fire:
			groundColorInKingdom = ColorSettings.Instance.GroundColor.ColorSelectedAtFireKingdom;
			break;
		case DragonFamily.Water:
			groundColorInKingdom = ColorSettings.Instance.GroundColor.ColorSelectedAtWaterKingdom;
			break;
		// Any family other than the four listed falls back to the Fire kingdom color.
		default:
			groundColorInKingdom = ColorSettings.Instance.GroundColor.ColorSelectedAtFireKingdom;
			break;
		}
	}
}
