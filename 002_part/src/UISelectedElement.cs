/*
 * Base for ground highlight sprites. Awake tints the sprite with the current kingdom's color and
 * hides it, and each Update shows or hides it according to the subclass's ShouldShow.
 */
using UnityEngine;

public abstract class UISelectedElement : MonoBehaviour
{

	[SerializeField] SimpleSprite sprite = null;
	HighLightGroundColorByKingdom radiusColorByKingdom;

	protected bool IsVisible
	{
		get { return sprite.renderer.enabled; }
		set { sprite.renderer.enabled = value;}
	}
	
	protected abstract bool ShouldShow
	{
		get;
	}

	protected virtual void Awake()
	{
		radiusColorByKingdom = new HighLightGroundColorByKingdom();
		sprite.renderer.material.color = radiusColorByKingdom.GetColorOfCurrentKingdom();
		Hide();
	}

	void Update()
	{
		if(ShouldShow)
		{
			Show();
		}
		else
		{
			Hide();
		}
	}

	protected virtual void Show()
	{
		IsVisible = true;
	}

	private void Hide()
	{
		// The renderer is written only when it is enabled.
		if(IsVisible)
		{
			IsVisible = false;
		}
	}
}
