using UnityEngine;

/// <summary>
/// Level settings shared by defensive buildings: the radius they act in and the part of the model
/// that turns toward the target.
/// </summary>
public abstract class BasicDefensiveBuildingInfo : BasicBuildingInfo
{
    [SerializeField]
    private int effectRadiusInTiles = 5;

    [SerializeField]
    private Transform rotableSectionTransform;

    public int EffectRadiusInTiles { get { return effectRadiusInTiles; } }

    /// <summary>
    /// Null when the whole building stays still.
    /// </summary>
    public Transform RotableSectionTransform { get { return rotableSectionTransform; } }
}
