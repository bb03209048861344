/*
 * Adds a hatch bubble to a dragon nest's HUD. SetUp binds the nest, parents and hides the bubble,
 * and places it once base setup has run. Update switches the bubble to Collect whenever the nest
 * can hatch. Once SetPressedDelegate has wired the handler, pressing the bubble starts hatching.
 */
using UnityEngine;


public class HudDragonNest :
HudPlaceableBuilding
{
	#region Variables

	public UIResourceBubble     bubble;

	#endregion

	public override bool IsVisible
	{
		get { return base.IsVisible; }
		// The HUD becomes visible only if asked and the bubble is hidden; for example, setting
		// true while the bubble shows stores false.
		set { base.IsVisible = !bubble.IsVisible && value; }
	}
	
	private PlaceableDragonNest ParentBuilding { get; set; }
	
	#region Methods

	private void Update()
	{
		UpdateHatchButton();
	}

	public override void SetUp(PlaceableElement element)
	{
		ParentBuilding = element as PlaceableDragonNest;

		if (ParentBuilding != null)
		{
			bubble.SetUp((int)ResourceBubbleType.HatchleEgg);
		}

		bubble.transform.parent = TopContainer.transform;
		bubble.IsVisible = false;

		base.SetUp(element);
		bubble.transform.position = ParentBuilding.HudBasePosition + bubble.PositionOffset;
	}

	private void UpdateHatchButton()
	{
		if(ParentBuilding.IsReadyToHatchAnEgg)
		{
			bubble.SetCollectIconState(CollectIconState.Collect);
		}
		else
		{
			bubble.SetCollectIconState(CollectIconState.Off);
		}
	}

	public void SetPressedDelegate()
	{
		bubble.OnPressed = OnPressed;
	}

	private void OnDestroy()
	{
		bubble.OnPressed = null;
	}

	private void OnPressed(IPressable button)
	{
		ParentBuilding.StartHatchingDragon();
	}

	#endregion
}
