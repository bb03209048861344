/*
 * Single-player tutorial manager. It records progress on start and can jump straight to its last
 * step once the raid is over. On end it saves tutorial data and loads the kingdom finish tutorial
 * scene without raising EndManager.
 */
using UnityEngine;
using Talvania.Utils;

public class TutorialSinglePlayerManager : TutorialManagerBase
{
	/// True if the tutorial must skip to its last step once the raid is over.
	[SerializeField]
	private bool validateIfRaidFinish;

	#region Aux Properties and events
		
		/// <summary>
		/// True only when validateIfRaidFinish is set, the attack state has left StartUp, and the
		/// raid is no longer running.
		/// </summary>
		private bool RaidIsFinish {
			get {
				return EnemyKingdomManager.Instance.CurrentState != AttackState.StartUp && 
					!EnemyKingdomManager.Instance.RaidIsRunning && validateIfRaidFinish;
			}
		}

	#endregion

	protected override void StartCurrentStep ()
	{
		// With five steps, index 2 and a finished raid, the index jumps to 4, so the last step
		// runs next; at index 4 nothing changes.
		if (RaidIsFinish && currentStepIndex < StepsCount - 1) {
			currentStepIndex = StepsCount -1;
		}
		base.StartCurrentStep ();
	}
	
	protected override void EndTutorial (){
			Logger.Log("Tutorial '" + name + "' is over.", this, DebugLogType.TUTORIAL);
		Locator.TutorialDataManager.SaveData();
		DragonLevelLoader.Instance.LoadMyKingdomTutorialFinishScene();
	}
	public override void StartTutorial ()
	{
		// base.StartTutorial starts the first step before this progress is saved.
		base.StartTutorial ();
		TutorialDataProgress tdp = new TutorialDataProgress ();
		tdp.SaveProgressAtSinglePlayerScene ();
	}
}
