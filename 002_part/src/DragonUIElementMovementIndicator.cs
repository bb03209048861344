/*
 * Subclasses UIElementMovementIndicator without adding or changing any behavior.
 */
using UnityEngine;


public class DragonUIElementMovementIndicator :
UIElementMovementIndicator
{
}
