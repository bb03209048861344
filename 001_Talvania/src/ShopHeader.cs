using UnityEngine;

/// <summary>
/// The top bar of the shop window. The game's header sets up its own indicators when it wakes.
/// </summary>
public class ShopHeader : MonoBehaviour
{
	protected virtual void Awake()
	{
	}
}
