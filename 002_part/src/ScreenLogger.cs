using UnityEngine;

/// <summary>
/// The on-screen log. The resolver keeps its one object through scene loads.
/// </summary>
public class ScreenLogger : MonoBehaviour, IScreenLogger
{
}
