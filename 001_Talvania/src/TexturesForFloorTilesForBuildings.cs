using UnityEngine;

/// <summary>
/// Gives the floor tiles under a building the texture of the current town when it starts.
/// </summary>
public abstract class TexturesForFloorTilesForBuildings : MonoBehaviour
{
	protected virtual void Start()
	{
		SetTextureOnChildren();
	}

	public abstract void SetTextureOnChildren();
}
