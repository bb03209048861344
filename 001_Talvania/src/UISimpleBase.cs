/*
 * A UIBase subclass whose scene-loaded hook deliberately does nothing.
 */
using UnityEngine;

public class UISimpleBase : UIBase
{
	public  UISimpleBase () {
	}
	public override void OnSceneLoaded()
	{
	}
}
