using UnityEngine;

/// <summary>
/// The worker of a builder building: it starts at its building, goes to work on the element it is
/// employed on, and goes back once released.
/// </summary>
public abstract class Gnome : MonoBehaviour
{
	public abstract void Initialize(PlaceableBuilderBuilding builderBuilding);

	public abstract void Employ(PlaceableElement element, bool isLoadingTown);

	public abstract void Release();
}
