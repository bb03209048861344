using UnityEngine;

/// <summary>
/// The HUD over an element of a raid: its health bar, and messages about the element such as a
/// critical hit.
/// </summary>
public class HudAttackableElement : HudElementBase
{
	#region Variables

	/// <summary>
	/// Shown for a while over the element; none when the HUD has no message label.
	/// </summary>
	[SerializeField]
	private UILabel messageLabel;

	private float messageTimeLeft;

	#endregion

	#region protected members

	/// <summary>
	/// Only SetUp assigns this; every health and position override reads it without a null check.
	/// </summary>
	protected AttackableElement Parent { get; private set; }

	protected override bool HasAParent
	{
		get { return Parent != null; }
	}

	protected override int Health
	{
		get { return Parent.Health; }
	}

	protected override UIHealthBarType HealthBarType
	{
		get { return Parent.HealthBarType; }
	}

	protected override float HealthPct
	{
		get { return Parent.HealthPct; }
	}

	protected override float HealthPct01
	{
		get { return Parent.HealthRatio; }
	}

	protected override float HudOffsetY
	{
		get { return Parent.HudOffsetY; }
	}

	protected override bool ParentIsDead
	{
		get { return Parent.IsDead; }
	}

	protected override Vector3 ParentPosition
	{
		get { return Parent.Position; }
	}

	#endregion

	#region public methods

	/// <summary>
	/// Reparents this HUD under the element and zeroes its local position, so it follows the
	/// element's transform.
	/// </summary>
	public virtual void SetUp(AttackableElement element)
	{
		Parent = element;
		transform.parent = Parent.transform;
		transform.localPosition = Vector3.zero;
		Refresh();
	}

	/// <summary>
	/// Shows the localized message of the type over the element for duration seconds.
	/// </summary>
	public void ShowMessage(TroopMessageType type, float duration)
	{
		messageTimeLeft = duration;
		if (messageLabel != null)
		{
			messageLabel.Text = UITools.GetLocalizedCopy("TROOP_MESSAGE_" + type);
			messageLabel.gameObject.SetActive(true);
		}
	}

	#endregion

	#region methods overrides

	protected override void Update()
	{
		base.Update();
		UpdateMessage();
	}

	#endregion

	private void UpdateMessage()
	{
		if (messageTimeLeft <= 0)
		{
			return;
		}
		messageTimeLeft -= Time.deltaTime;
		if (messageTimeLeft <= 0 && messageLabel != null)
		{
			messageLabel.gameObject.SetActive(false);
		}
	}
}
