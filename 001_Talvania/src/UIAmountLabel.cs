using UnityEngine;

/// <summary>
/// A label over an element in the town that shows an amount.
/// </summary>
public class UIAmountLabel : MonoBehaviour
{
}
