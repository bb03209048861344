/*
 * Shows a title over an enemy-kingdom dragon only while that dragon asks for one and a raid is
 * running, and keeps the health bar off. SetUpTitle must run first, because Update reads the title
 * every frame once a parent exists.
 */
using UnityEngine;


public class HudAttackableDragon :
HudAttackableElement
{
	#region Variables

	private UIDragonTitle title;

	#endregion

	#region Properties

	private DragonAtEnemyKingdom Dragon
	{
		get { return Parent as DragonAtEnemyKingdom; }
	}

	private bool ShouldShowTitle
	{
		get { return Dragon.ShouldShowTitle && EnemyKingdomManager.Instance.RaidIsRunning; }
	}

	protected override bool IsHealthBarAvailable
	{
		get { return false; }
	}

	public void SetUpTitle(UIDragonTitle titleInstance)
	{
		title = titleInstance;
		title.transform.parent = container.transform;
		title.transform.localPosition = Vector3.zero;
		title.Setup(Dragon);
		title.IsVisible = false;
	}

	protected override void Update()
	{
		if (Parent != null)
		{
			CheckSelectionChanges();
		}
	}

	private void CheckSelectionChanges()
	{
		if (title.IsVisible != ShouldShowTitle)
		{
			title.IsVisible = ShouldShowTitle;
		}

		// While the title shows, the container follows the parent's HUD height.
		if (title.IsVisible)
		{
			AdjustContainerPosition(Parent.HudOffsetY);
		}
	}
	#endregion
}
