/*
 * Gives the rest of the game one static place to reach its services. Every property but DeviceInfo
 * forwards to the single resolver held in a static field, and asks it again on each read. Nothing
 * is cached here, so each answer is whatever the resolver gives at that moment. Tutorial is the
 * only instance property, so it is read through the shared Instance.
 */
using Talvania;

/// <summary>
/// Where the game finds its services: the UI of the current town, the pop-ups, the transactions,
/// tracking, chat, localization and the loaders. The game's resolver says which class provides
/// each one.
/// </summary>
public class Locator
{
	/// <summary>
	/// This resolver is created once, when the class is first used. Its type alone decides which
	/// class provides each forwarding property below, so replacing it changes all of them together.
	/// </summary>
	private static BuilderResolver resolver = new DragonResolver();
	/// <summary>
	/// DeviceInfo is not asked of the resolver. This one object is created with the class, and the
	/// same object is returned on every read.
	/// </summary>
	private static DeviceInfo deviceInfo = new DeviceInfo();

	/// <summary>
	/// The single shared object, which is needed only to reach Tutorial. The auto-property
	/// initializer creates it once.
	/// </summary>
	public static Locator Instance { get; } = new Locator();

	/// <summary>
	/// Unlike the other services, this is an instance member, so callers read it through
	/// Locator.Instance.
	/// </summary>
	public IUITutorialStept Tutorial
	{
		get { return resolver.GetUITutorial(); }
	}

	public static IChallengesData ChallengesData
	{
		get { return resolver.GetChallengesData(); }
	}

	public static PreloaderFactory PreloaderFactory
	{
		get { return resolver.GetPreloaderFactory(); }
	}

	public static ITransactionFactory TransactionFactory
	{
		get { return resolver.GetTransactionFactory(); }
	}

	public static ITransactionAtEnemyKingdom TransactionForEnemyKingdom
	{
		get { return resolver.GetTransactionForEnemyKingdom(); }
	}

	public static ITransactionManager Transactions
	{
		// Like every forwarding property, this calls the resolver on each access. A caller that
		// stores the result keeps the object the resolver returned at that time.
		get { return resolver.GetTransactionManager(); }
	}

	public static ITrackingAPI TrackingAPI
	{
		get { return resolver.GetTrackingAPI(); }
	}

	public static IReadableNameProvider ReadableNameProvider
	{
		get { return resolver.GetReadableNameProvider(); }
	}

	public static IChat Chat
	{
		get { return resolver.Chat(); }
	}

	public static IUI UIForTown
	{
		get { return resolver.GetUIForTown(); }
	}

	public static IUIForMyTown UIForMyTown
	{
		get { return resolver.GetUIForMyTown(); }
	}

	public static IUIForEnemyTown UIForEnemyTown
	{
		get { return resolver.GetUIForEnemyTown(); }
	}

	public static IUIForReplayTown UIForReplayTown
	{
		get { return resolver.GetUIForReplayTown(); }
	}

	public static UIPopUpBehaviour UIPopUpBehaviour
	{
		get { return resolver.GetUIPopUpBehaviour(); }
	}

	public static CommonMessages Messages
	{
		get { return resolver.GetCommonMessages(); }
	}

	public static IHideable BlockingLoadingOverlay
	{
		get { return resolver.GetBlockingLoadingOverlay(); }
	}

	public static IUIPopUpDisplayer PopUp
	{
		get { return resolver.GetPopUpDisplayer(); }
	}

	/// <summary>
	/// The pop-up shown when the player was inactive for too long; it cannot be hidden.
	/// </summary>
	public static IUIPopUpDisplayer PopUpOnUserActivityTimeOut
	{
		get { return resolver.GetPopUpDisplayerOnUserActivityTimeOut(); }
	}

	public static LangClient LangClient
	{
		get { return resolver.GetLangClient(); }
	}

	public static LangSettings LangSettings
	{
		get { return resolver.GetLangSettings(); }
	}

	public static ITutorialData TutorialDataManager
	{
		get { return resolver.GetTutorialDataManager(); }
	}

	public static GamingNetwork GamingNetwork
	{
		get { return resolver.GetGamingNetwork(); }
	}

	public static AssetBundleLoader AssetLoader
	{
		get { return resolver.GetAssetBundleLoader(); }
	}

	public static ProgressLoaderGame ProgressLoader
	{
		get { return resolver.GetProgressLoader(); }
	}

	public static IUIProvider UIProvider
	{
		get { return resolver.GetUIProvider(); }
	}

	public static IReplaysPersistanceManager ReplaysPersistanceManager
	{
		get { return resolver.GetReplaysPersistanceManager(); }
	}

	public static DeviceInfo DeviceInfo
	{
		get { return deviceInfo; }
	}
}
