using UnityEngine;

/// <summary>
/// Makes the loading indicators that windows show over their content while they wait for the
/// server.
/// </summary>
public class PreloaderFactory
{
	private const string PRELOADER_NAME = "UIPreloader";

	private UIPreloader prefab;

	/// <summary>
	/// A new indicator from the prefab in Resources, placed at the centre of the given parent.
	/// </summary>
	public UIPreloader CreatePreloaderInstance(Transform parent)
	{
		if (prefab == null)
		{
			prefab = Resources.Load<UIPreloader>(PRELOADER_NAME);
		}
		UIPreloader preloader = Object.Instantiate(prefab) as UIPreloader;
		preloader.transform.parent = parent;
		preloader.transform.localPosition = Vector3.zero;
		return preloader;
	}
}
