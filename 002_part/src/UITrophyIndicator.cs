/*
 * Single trophy that shows either its acquired or its not-acquired sprite. A fresh instance starts
 * as not acquired because Awake applies the default false, and each Setup stores the new state and
 * applies it again.
 */
using UnityEngine;

public class UITrophyIndicator : MonoBehaviour {
	
	[SerializeField] private SimpleSprite trophySpriteAcquired;
	[SerializeField] private SimpleSprite trophySpriteNotAcquired;
	
	private bool trophyAcquired;

	public bool IsVisible
	{
		get
		{
			return gameObject.activeSelf;
		}
		set
		{
			gameObject.SetActive(value);
		}
	}
	
	private void Awake()
	{
		ValidateTrophyAcquired ();
	}

	public void Setup (bool trophyAcquired)
	{
		this.trophyAcquired = trophyAcquired;
		ValidateTrophyAcquired ();
	}
	
	/// <summary>
	/// Also forces the trophy's own object active, so a hidden trophy reappears on every Setup.
	/// </summary>
	private  void ValidateTrophyAcquired ()
	{
		IsVisible = true;
		trophySpriteAcquired.gameObject.SetActive(trophyAcquired);
		trophySpriteNotAcquired.gameObject.SetActive(!trophyAcquired);
	}
}
