using UnityEngine;

/// <summary>
/// Keeps the kingdom the player builds in the tutorial between the tutorial's scenes. Each tutorial
/// scene has one; its subclass says how the kingdom is saved and read back.
/// </summary>
public abstract class TutorialDataManagerBase : MonoBehaviour, ITutorialData
{
	public abstract void SaveData();

	public abstract void LoadData();
}
