/*
 * Ground radius marker tinted by the kingdom colour, placed on the ground plane and either hidden
 * at once or faded out.
 */
using UnityEngine;

public abstract class UIRadius : MonoBehaviour {

	[SerializeField] protected SimpleSprite sprite;
	[SerializeField] protected Fade fadeElement;
	
	protected Color radiusColorInKingdom;
	
	protected virtual void Awake ()
	{
		HighLightGroundColorByKingdom radiusColor = new HighLightGroundColorByKingdom();
		
		radiusColorInKingdom = radiusColor.GetColorOfCurrentKingdom();
	}
	
	public virtual void Setup (Vector3 position, int radiusInTiles)
	{
		Transform t = transform;
		// Height is forced to 0 and the scale is uniform, so a radius of 3 gives a scale of (3, 3,
		// 3).
		t.position = new Vector3(position.x, 0f, position.z);
		t.localScale = Vector3.one * radiusInTiles;
	}
	
	public void Move (Vector3 position)
	{
		transform.position = new Vector3( position.x, 0f, position.z );
	}
	
	public virtual void Show()
	{
		// A fade-out in progress is stopped before the sprite is re-enabled.
		if (fadeElement.IsFadingOut) {
			ResetFade();
		}
		sprite.renderer.enabled = true;
	}
	
	public virtual void Hide(bool shouldFade)
	{
		if (shouldFade) {
			FadeOut();
		} else {
			// Without fading, the sprite is hidden at once.
			sprite.renderer.enabled = false;
		}
	}
	
	protected virtual void ResetFade()
	{
		fadeElement.StopFade();
	}
	
	protected virtual void FadeOut() 
	{
		fadeElement.StartFade();
	}
}
