using UnityEngine;

/// <summary>
/// Gives the windows of a town's UI by type, creating each one under the UI the first time it is
/// asked for.
/// </summary>
public interface IServiceLocator
{
	void Initialize(Transform parent);

	void InstantiateServices();

	T GetService<T>() where T : MonoBehaviour;
}
