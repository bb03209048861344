/*
 * The level name is the localised copy of the tutorial's single-player name key.
 */
using Talvania.Utils;
using UnityEngine;



public class UIHUDTutorialSinglePlayerSceneName : UIHUDSingleplayerSceneNameBase
{
	protected override string LevelName {
		get { return UITools.GetLocalizedCopy (TutorialInformation.Instance.KeySinglePlayerName); }
	}
}
