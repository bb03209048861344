using System.Collections;
using UnityEngine;

/// <summary>
/// The HUD of a town scene. It waits for the town to load, then Initilialize sets it up and it
/// shows.
/// </summary>
public abstract class HudTownBase : MonoBehaviour
{
	private bool isVisible;

	public virtual bool IsVisible
	{
		get { return isVisible; }
		set { isVisible = value; }
	}

	protected virtual void Awake()
	{
		StartCoroutine(InitializeWhenTownIsLoaded());
	}

	/// <summary>
	/// Runs once, when the town's elements are in place.
	/// </summary>
	public virtual void Initilialize()
	{
	}

	/// <summary>
	/// The town manager may wake after this HUD, so the HUD waits for it, then for its delegate:
	/// the HUD is set up as the town loads, before the town acts on its load (a level's raid
	/// starts at once).
	/// </summary>
	private IEnumerator InitializeWhenTownIsLoaded()
	{
		while (TownManager.Instance == null)
		{
			yield return null;
		}

		if (TownManager.Instance.IsTownLoaded)
		{
			OnTownLoaded();
		}
		else
		{
			TownManager.Instance.SceneLoadedDelegate += OnTownLoaded;
		}
	}

	private void OnTownLoaded()
	{
		Initilialize();
		IsVisible = true;
	}
}
