/*
 * Tints its fade element with the kingdom colour and starts with the sprite hidden.
 */
using UnityEngine;

public class UIDefenseRadius : UIRadius
{
	protected override void Awake ()
	{
		base.Awake ();
		fadeElement.renderer.material.color = radiusColorInKingdom;
		fadeElement.SetUp(radiusColorInKingdom);
		sprite.renderer.enabled = false;
	}
}
