using UnityEngine;

/// <summary>
/// The troop windows of the kingdom's interface, found in the scene by name ("UITroopsManager"):
/// the troop information window among them.
/// </summary>
public class UITroopsManager : MonoBehaviour
{
	public UITroopInfo messageUnitsInfo;
}
