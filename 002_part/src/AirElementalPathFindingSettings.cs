using UnityEngine;

/// <summary>
/// The height the air elemental flies at.
/// </summary>
public class AirElementalPathFindingSettings : ScriptableObject
{
    [SerializeField]
    private float yPosition = 4f;

    public float YPosition { get { return yPosition; } }
}
