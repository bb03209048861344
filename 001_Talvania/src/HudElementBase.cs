using UnityEngine;

/// <summary>
/// The HUD that floats over an element of a town: a container of widgets held at the element's
/// HUD height, with the element's health bar when it has one. Subclasses say what the element is.
/// </summary>
public abstract class HudElementBase : MonoBehaviour
{
	#region protected members
	/// <summary>
	/// The bar of the element's health; none when the HUD has no bar.
	/// </summary>
	[SerializeField]
	protected UIProgressBar healthBar;

	/// <summary>
	/// Holds the HUD's widgets, at the element's HUD height.
	/// </summary>
	protected GameObject container;

	private bool isVisible = true;

	protected virtual bool HasAParent
	{
		get { return false; }
	}

	protected virtual int Health
	{
		get { return 0; }
	}

	protected virtual UIHealthBarType HealthBarType
	{
		get { return default(UIHealthBarType); }
	}

	/// <summary>
	/// Health from 0 to 100.
	/// </summary>
	protected virtual float HealthPct
	{
		get { return 100f; }
	}

	/// <summary>
	/// Health from 0 to 1.
	/// </summary>
	protected virtual float HealthPct01
	{
		get { return 1f; }
	}

	protected virtual float HudOffsetY
	{
		get { return 0f; }
	}

	protected virtual bool ParentIsDead
	{
		get { return false; }
	}

	protected virtual Vector3 ParentPosition
	{
		get { return transform.position; }
	}

	/// <summary>
	/// Whether the element shows a health bar at all.
	/// </summary>
	protected virtual bool IsHealthBarAvailable
	{
		get { return healthBar != null; }
	}

	/// <summary>
	/// The bar shows while the element is hurt and alive.
	/// </summary>
	private bool ShouldShowHealthBar
	{
		get { return IsHealthBarAvailable && !ParentIsDead && HealthPct01 < 1f; }
	}
	#endregion

	#region public members
	public virtual bool IsVisible
	{
		get { return isVisible; }
		set
		{
			isVisible = value;
			container.SetActive(value);
		}
	}
	#endregion

	#region methods overrides
	protected virtual void Awake()
	{
		container = new GameObject("Container");
		container.transform.parent = transform;
		container.transform.localPosition = Vector3.zero;
		if (healthBar != null)
		{
			healthBar.transform.parent = container.transform;
		}
	}

	protected virtual void Update()
	{
		if (HasAParent)
		{
			UpdateHealthBar();
		}
	}
	#endregion

	#region public methods
	/// <summary>
	/// Puts the widgets at the element's HUD height and shows its health.
	/// </summary>
	public virtual void Refresh()
	{
		AdjustContainerPosition(HudOffsetY);
		UpdateHealthBar();
	}
	#endregion

	#region protected methods
	protected void AdjustContainerPosition(float offsetY)
	{
		container.transform.localPosition = new Vector3(0, offsetY, 0);
	}

	private void UpdateHealthBar()
	{
		if (healthBar == null)
		{
			return;
		}
		bool shouldShow = ShouldShowHealthBar;
		if (healthBar.gameObject.activeSelf != shouldShow)
		{
			healthBar.gameObject.SetActive(shouldShow);
		}
		if (shouldShow)
		{
			healthBar.Value = HealthPct01;
		}
	}
	#endregion
}
