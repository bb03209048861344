/*
 * Single-player map entry that shows a current, done or locked look from its level information,
 * plus a pulsing indicator while selected. A press, or a call to Select, raises Selected before
 * the button marks itself selected.
 */
using System;
using UnityEngine;

public class UIMapButton : MonoBehaviour
{
	[SerializeField]
	private UIButtonBase button;

	[SerializeField]
	private SinglePlayerLevelInformationForUI mapInformation;

	[SerializeField]
	private GameObject currentState;

	[SerializeField]
	private GameObject doneState;

	[SerializeField]
	private GameObject lockedState;

	[SerializeField]
	private UIScalePingPongAnimation selectedIndicator;

	private bool isSelected;

	public event Action<UIMapButton> Selected;

	public SinglePlayerLevelInformationForUI MapInformation
	{
		get
		{
			return mapInformation;
		}
	}

	public bool IsSelected
	{
		get
		{
			return isSelected;
		}
		// Setting the flag also plays or stops the scale animation, so Awake's false leaves it
		// stopped.
		private set
		{
			isSelected = value;
			if (value)
			{
				selectedIndicator.Play();
			}
			else
			{
				selectedIndicator.Stop();
			}
		}
	}

	private void Awake()
	{
		button.Pressed += OnPressed;
		IsSelected = false;
	}

	private void OnDestroy()
	{
		button.Pressed -= OnPressed;
	}

	private void OnPressed(IPressable obj)
	{
		Select();
	}

	public void Select()
	{
		if (this.Selected != null)
		{
			this.Selected(this);
		}
		IsSelected = true;
	}

	public void UnSelect()
	{
		IsSelected = false;
	}

	public void RefreshState()
	{
		if (mapInformation != null)
		{
			// Each state needs the other flag clear; with both IsCompleted and IsLocked set, none
			// of the three objects is active.
			currentState.SetActive(!mapInformation.IsCompleted && !mapInformation.IsLocked);
			doneState.SetActive(mapInformation.IsCompleted && !mapInformation.IsLocked);
			lockedState.SetActive(mapInformation.IsLocked && !mapInformation.IsCompleted);
		}
	}
}
