using UnityEngine;

/// <summary>
/// Marks an interface object that is laid out to the width of the screen; the object itself
/// reads the size from the town's interface.
/// </summary>
public class UIScreenSizeHelper : MonoBehaviour
{
}
