using UnityEngine;

/// <summary>
/// The effect shown as a resource container fills, one for each resource type. The scene holds one
/// of each type, and CommonLevelAssetManager hands out copies.
/// </summary>
public abstract class ResourceContainerFillEffect : MonoBehaviour
{
    public abstract int ResourceType { get; }
}
