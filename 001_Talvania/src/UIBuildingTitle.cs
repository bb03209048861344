using UnityEngine;

/// <summary>
/// The title shown over a building in the town.
/// </summary>
public class UIBuildingTitle : MonoBehaviour
{
}
