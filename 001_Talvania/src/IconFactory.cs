using UnityEngine;

/// <summary>
/// A set of icons kept as an asset in Resources; icons ask it for their image by number.
/// </summary>
public class IconFactory : ScriptableObject
{
}
