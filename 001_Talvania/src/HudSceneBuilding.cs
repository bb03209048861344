/*
 * Adds nothing to HudSceneElement, so building HUDs use its parent-following behaviour unchanged.
 */
using UnityEngine;

public class HudSceneBuilding : HudSceneElement
{
	#region protected members

	#endregion

	#region public members

	#endregion

	#region public methods
	#endregion

	#region methods overrides

	#endregion

	#region event handling methods

	#endregion
}
