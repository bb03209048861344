/*
 * Supplies the localised single-player level name, found through the scene's level information
 * object.
 */
using Talvania.Utils;
using UnityEngine;

public class UIHUDSingleplayerSceneName : UIHUDSingleplayerSceneNameBase
{
	private const string LEVEL_NAME_KEY ="LEVEL_NAME_";
	
	private SinglePlayerLevelInformationForUI singleplayerLevelInformation;
	
	protected override string LevelName {
		get { return GetLevelName(); }
	}
	
	protected override void Awake ()
	{
		base.Awake ();
		singleplayerLevelInformation = FindObjectOfType<SinglePlayerLevelInformationForUI>();
	}
	
	private string GetLevelName ()
	{
		if (singleplayerLevelInformation != null)
		{
			int levelIndex = singleplayerLevelInformation.LevelNumber;
			// Level 3 looks up the key LEVEL_NAME_3, and without level information a warning is
			// logged and an empty name is returned.
			return UITools.GetLocalizedCopy (LEVEL_NAME_KEY + levelIndex);
		}
		Debug.LogWarning("This scene no contains a LevelInformationForUI.");
		return string.Empty;
	}
}
