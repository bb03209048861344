/*
 * Base view for one attack-bar slot that forwards its button's press to the model unit's Press.
 * Subclasses fill UpdateControls and OnUnitAddedToList, and they switch child containers so that
 * only the one for the current state is shown.
 */
using UnityEngine;

[RequireComponent(typeof(UIListItemContainer))]
public abstract class UIHudAttackUnit : MonoBehaviour, IHudAttackUnitView
{
	[SerializeField] protected SimpleSprite[] selectedIndicators;

	[SerializeField] protected UIButtonBase button;

	[SerializeField] protected GameObject[] containers;

	[SerializeField] Vector3 scaleForActiveContainers = Vector3.one;

	[SerializeField] Vector3 scaleForInactiveContainers = Vector3.zero;
	
	HudAttackUnit parentUnit;

	#region Public Properties
	/// <summary>
	/// Assigning a unit enables the button only for a subtype of 0 or more and immediately redraws
	/// the controls.
	/// </summary>
	public virtual HudAttackUnit ParentUnit
	{
		get{return parentUnit;}
		set
		{
			parentUnit = value;
			EnableButton(value.SpawneableInfo.Subtype >= 0);
			UpdateControls();
		}
	}

	public IUIListObject ScrollItemContainer
	{
		get{return GetComponent<UIListItemContainer>();}
	}

	#endregion

	#region Public Methods

	public abstract void OnUnitAddedToList();
	public abstract void UpdateControls();

	#endregion

	#region Protected Methods

	protected virtual void Awake()
	{
		if (button)
		{
			button.Pressed += OnPressed;
		}
	}
	#endregion

	protected void OnPressed(IPressable btn)
	{
		ParentUnit.Press();
	}

	/// <summary>
	/// Indexes past the end of containers are ignored. Hidden containers also get the inactive
	/// scale, which is zero by default.
	/// </summary>
	protected void ShowContainer(int idx, bool show)
	{
		if (containers.Length > idx)
		{
			containers[idx].transform.localScale = show ? scaleForActiveContainers : scaleForInactiveContainers;
			containers[idx].SetActive(show);
		}
	}

	public virtual void ShowSelectedIndicator(bool show)
	{
		if (selectedIndicators.Length > 0)
		{
			foreach (SimpleSprite ss in selectedIndicators)
			{
				ss.gameObject.SetActive(show);
			}
		}
	}

	void EnableButton (bool enable)
	{
		button.controlIsEnabled = enable;
	}

}
