using UnityEngine;

/// <summary>
/// The marker shown under an element while the player moves it in the town.
/// </summary>
public class UIElementMovementIndicator : MonoBehaviour
{
}
