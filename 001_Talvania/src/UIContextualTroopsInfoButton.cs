using UnityEngine;

/// <summary>
/// A contextual button about one troop subtype, set in the inspector.
/// </summary>
public class UIContextualTroopsInfoButton : UIContextualButton
{
	[SerializeField]
	protected int troopSubtype;
}
