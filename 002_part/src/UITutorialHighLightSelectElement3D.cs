using UnityEngine;

/// <summary>
/// Represents the elements of tutorial highlight button 3 d.
/// </summary>
public class UITutorialHighLightSelectElement3D : UITutorialHighLightButton3D
{
	/// <summary>
	/// Does not call the base. It selects the building under the point where the primary touch
	/// started.
	/// </summary>
	protected override void OnButtonFakePressed (IPressable preseable)
	{
		Vector3 touchPos = InputManager.Instance.InputDevice.PrimaryTouch.StartTouchPosition;
		MyTutorialKingdomManager.Instance.TrySelectBuilding(touchPos);
	}
}
