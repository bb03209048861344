using UnityEngine;

/// <summary>
/// Marks an object that the town's resource pool gives out and takes back.
/// </summary>
public class ReturnToResourcePool : MonoBehaviour
{
}
