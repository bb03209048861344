/// <summary>
/// The PlayerPrefs keys under which the tutorial keeps its progress (the scene reached and the
/// manager index within it) and the kingdom the player builds in it, and the keys of the
/// resources and the rider inside that kingdom's saved table.
/// </summary>
public class TutorialKeysCollections
{
	private static TutorialKeysCollections instance;

	public readonly string KEY_INDEX_MANAGER_TUTORIAL = "TutorialManagerIndex";
	public readonly string KEY_PROGRESS_SCENE_TUTORIAL = "TutorialProgressScene";
	public readonly string KEY_WAS_TUTORIAL_JUST_FINISHED = "WasTutorialJustFinished";
	public readonly string KEY_PLAYER_PREFS_AT_KINGDOM = "TutorialKingdom";
	public readonly string KEY_TROOPS_AT_KINGDOM_PREFS = "TutorialKingdomTroops";
	public readonly string KEY_DRAGONS_AT_KINGDOM_PREFS = "TutorialKingdomDragons";
	public readonly string AMBER_KEY = "amber";
	public readonly string IRON_KEY = "iron";
	public readonly string LUMBER_KEY = "lumber";
	public readonly string RIDER_FAMILY_KEY = "riderFamily";

	public static TutorialKeysCollections Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TutorialKeysCollections();
			}
			return instance;
		}
	}
}
