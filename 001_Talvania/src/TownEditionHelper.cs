using System;
using UnityEngine;

/// <summary>
/// Lets the player edit the own town: a tap on an element selects it and a tap elsewhere clears
/// the selection; dragging the selected element moves it over the grid, and lifting the finger
/// drops it there if the place is valid.
/// </summary>
[Serializable]
public class TownEditionHelper
{
	/// <summary>
	/// Screen pixels the finger must move on the selected element before it starts to move.
	/// </summary>
	private const float DRAG_START_DISTANCE = 20f;

	private ElementSelectionHelper<PlaceableElement> selection = new ElementSelectionHelper<PlaceableElement>();

	/// <summary>
	/// Whether the current touch started on the selected element.
	/// </summary>
	private bool isTouchOnSelectedElement;

	public PlaceableElement SelectedElement
	{
		get { return selection.SelectedElement; }
	}

	private TouchInfo Touch
	{
		get { return InputManager.Instance.InputDevice.PrimaryTouch; }
	}

	/// <summary>
	/// Called once the town is loaded; the selected element is told when it is selected or not.
	/// </summary>
	public void Initialize()
	{
		selection.ElementSelected += OnElementSelected;
		selection.ElementDeselected += OnElementDeselected;
	}

	public void SelectElement(PlaceableElement element)
	{
		selection.SelectElement(element);
	}

	public void ClearSelectedElement()
	{
		isTouchOnSelectedElement = false;
		selection.SelectElement(null);
	}

	public void ProcessInput(ref bool wasInputConsumed)
	{
		if (!BuilderInputManager.Instance.ShouldProcessGameplaySingleTouches)
		{
			return;
		}

		if (Touch.StartedTouchThisFrame)
		{
			isTouchOnSelectedElement = SelectedElement != null && GetTouchedElement(Touch.CurrentTouchPosition) == SelectedElement;
		}

		if (isTouchOnSelectedElement && Touch.IsTouching)
		{
			ProcessDrag();
			wasInputConsumed = wasInputConsumed || SelectedElement.IsMoving;
		}

		if (Touch.ReleasedThisFrame && SelectedElement != null && SelectedElement.IsMoving)
		{
			SelectedElement.EndRelocation();
			isTouchOnSelectedElement = false;
			wasInputConsumed = true;
			return;
		}

		Vector3 tapPosition;
		if (!wasInputConsumed && BuilderInputManager.Instance.ReleasedGameplayTapThisFrame(out tapPosition))
		{
			PlaceableElement touchedElement = GetTouchedElement(tapPosition);
			if (touchedElement != null)
			{
				SelectElement(touchedElement);
			}
			else
			{
				ClearSelectedElement();
			}
			wasInputConsumed = true;
		}
	}

	private void ProcessDrag()
	{
		if (!SelectedElement.IsMoving)
		{
			if ((Touch.CurrentTouchPosition - Touch.StartTouchPosition).magnitude < DRAG_START_DISTANCE)
			{
				return;
			}
			SelectedElement.StartRelocation();
		}
		SelectedElement.Relocate(CameraManager.GetPointInFloorFromScreenPoint(Touch.CurrentTouchPosition));
	}

	private PlaceableElement GetTouchedElement(Vector3 screenPoint)
	{
		return selection.GetTouchedElement<PlaceableElement>(screenPoint, Physics.DefaultRaycastLayers, SphereCastRadius.XSMALL);
	}

	private void OnElementSelected()
	{
		SelectedElement.OnSelected();
	}

	private void OnElementDeselected(PlaceableElement element)
	{
		element.OnDeselected();
	}
}
