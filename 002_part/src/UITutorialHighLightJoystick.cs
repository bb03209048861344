/*
 * Highlights the raid joystick. It follows the joystick's position while keeping its own depth,
 * initializes on each enable, and unblocks the joystick when activated.
 */
using UnityEngine;

public class UITutorialHighLightJoystick : UITutorialHighLight
{
	public override Vector3 MyPosition
	{
		get
		{

			Vector3 newPos = InputControllersForDragonAtRaid.Instance.Joystick.Position;
			newPos.z = this.transform.position.z;
			return newPos;
		}
		set
		{

		}
	}

	private void OnEnable()
	{
		Initialize();
	}

	public override void Active ()
	{
		base.Active ();
		if(InputControllersForDragonAtRaid.Instance != null)
		{
			InputControllersForDragonAtRaid.Instance.Joystick.IsBlocked = false;
		}	
	}
}
