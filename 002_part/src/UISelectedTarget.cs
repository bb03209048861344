/*
 * Marks the selected dragon's current target during a running raid, parented to that target and
 * pulsing in scale.
 */
using UnityEngine;

public class UISelectedTarget : UISelectedElement
{
	[SerializeField] Vector3 minScale;
	[SerializeField] Vector3 maxScale;
	[SerializeField] float scaleSpeed;

	private DragonAtEnemyKingdom Dragon
	{
		get { return EnemyKingdomManager.Instance.SelectedDragon; }
	}

	private AttackableElement Target
	{
		get { return Dragon != null ? Dragon.CurrentTarget : null; }
	}

	private int TargetSize
	{
		get { return (Target as AttackablePlacedElement).BasicAttackableInfo.Size; }
	}

	protected override bool ShouldShow
	{
		get { return Dragon != null && EnemyKingdomManager.Instance.RaidIsRunning ? Dragon.ShouldShowTargetIndicator : false; }
	}

	protected override void Show ()
	{
		transform.parent = Target.transform;
		transform.localPosition = Vector3.zero;

		// The sine is mapped into 0 to 1: a sine of -1 gives t = 0, meaning minScale, and a sine
		// of 1 gives t = 1, meaning maxScale. The result is then multiplied by the target's size.
		float t = (Mathf.Sin(Time.time * scaleSpeed) + 1) * 0.5f;
		transform.localScale = TargetSize * Vector3.Slerp(minScale, maxScale, t);

		base.Show();
	}
}
