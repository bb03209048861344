/*
 * Raid tutorial manager. It records progress at the raid scene on start. On end it logs, saves
 * tutorial data and loads the kingdom builder tutorial scene without raising EndManager.
 */
using UnityEngine;
using System;
using Talvania.Utils;

[Serializable]
public class TutorialRaidManager : TutorialManagerBase {

	public override void StartTutorial ()
	{
		base.StartTutorial ();
		TutorialDataProgress tdp = new TutorialDataProgress ();
		tdp.SaveProgressAtRaidScene ();
	}

	protected override void EndTutorial ()
	{
		Logger.Log("Tutorial '" + name + "' is over.", this, DebugLogType.TUTORIAL);
		Locator.TutorialDataManager.SaveData();
		DragonLevelLoader.Instance.LoadMyKingdomTutorialBuilderScene();
	}
}
