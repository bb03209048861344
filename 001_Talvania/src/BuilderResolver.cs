using Talvania;
using UnityEngine;

/// <summary>
/// Builds or finds the game's services for Locator. A game subclasses it to say which class
/// provides each service.
/// </summary>
public abstract class BuilderResolver
{
	public abstract IChallengesData GetChallengesData();

	public abstract PreloaderFactory GetPreloaderFactory();

	public abstract ITransactionFactory GetTransactionFactory();

	public abstract ITransactionAtEnemyKingdom GetTransactionForEnemyKingdom();

	public abstract ITransactionManager GetTransactionManager();

	public abstract ITrackingAPI GetTrackingAPI();

	public abstract IReadableNameProvider GetReadableNameProvider();

	public abstract IScreenLogger GetScreenLogger();

	public abstract IChat Chat();

	public abstract IUI GetUIForTown();

	public abstract IUIForMyTown GetUIForMyTown();

	public abstract IUIForEnemyTown GetUIForEnemyTown();

	public abstract IUIForReplayTown GetUIForReplayTown();

	public abstract UIPopUpBehaviour GetUIPopUpBehaviour();

	public abstract CommonMessages GetCommonMessages();

	public abstract IHideable GetBlockingLoadingOverlay();

	public abstract IUIPopUpDisplayer GetPopUpDisplayer();

	public abstract IUIPopUpDisplayer GetPopUpDisplayerOnUserActivityTimeOut();

	public abstract IUITutorialStept GetUITutorial();

	public abstract ITutorialHighLightFinder GetTutorialHighLightFinder();

	public abstract LangClient GetLangClient();

	public abstract LangSettings GetLangSettings();

	public abstract ITutorialData GetTutorialDataManager();

	public abstract GamingNetwork GetGamingNetwork();

	public abstract AssetBundleLoader GetAssetBundleLoader();

	public abstract ProgressLoaderGame GetProgressLoader();

	public abstract IHideable GetLoadingScreenOverlay();

	public abstract IconFactory GetIconFactoryForIcons();

	public abstract IconFactory GetIconFactoryForTroops();

	public abstract IUIProvider GetUIProvider();

	public abstract IReplaysPersistanceManager GetReplaysPersistanceManager();

	/// <summary>
	/// True when nothing was found yet, or when what was found is a scene object destroyed since
	/// (a reference through an interface doesn't compare equal to null once its object is gone).
	/// </summary>
	protected static bool IsMissing(object found)
	{
		return found == null || (found is Object sceneObject && sceneObject == null);
	}

	/// <summary>
	/// The one T in the scene. When there is none, a new object with the given name is made for it
	/// and kept through scene loads.
	/// </summary>
	protected T GetSingleInstance<T>(string name) where T : Component
	{
		T instance = Object.FindObjectOfType<T>();
		if (instance == null)
		{
			GameObject gameObject = new GameObject(name);
			instance = gameObject.AddComponent<T>();
			Object.DontDestroyOnLoad(gameObject);
		}
		return instance;
	}

	/// <summary>
	/// The one T in the scene. When there is none, a copy of the prefab of that name in Resources
	/// is made and kept through scene loads.
	/// </summary>
	protected T GetSingleInstanceFromResources<T>(string name) where T : Component
	{
		T instance = Object.FindObjectOfType<T>();
		if (instance == null)
		{
			instance = LoadInstanceFromResources<T>(name);
			Object.DontDestroyOnLoad(instance.gameObject);
		}
		return instance;
	}

	/// <summary>
	/// A new copy of the prefab of that name in Resources.
	/// </summary>
	protected T LoadInstanceFromResources<T>(string name) where T : Component
	{
		T prefab = Resources.Load<T>(name);
		return Object.Instantiate(prefab) as T;
	}
}
