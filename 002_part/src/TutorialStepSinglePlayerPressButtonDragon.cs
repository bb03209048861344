/*
 * Single-player step that can also end on a tutorial button press, in addition to the
 * battle-finish event from its base.
 */
using UnityEngine;
using System;

public class TutorialStepSinglePlayerPressButtonDragon : TutorialStepSinglePlayerBase {

	public override void StartStep (Action EndCallback)
	{
		base.StartStep (EndCallback);
		uiTutorialStept.SetButtonCallBack (EndStep);
	}
}
