using UnityEngine;

/// <summary>
/// A message shown over a troop of the kingdom.
/// </summary>
public class UIAttackableTroopMessage : MonoBehaviour
{
}
