/*
 * Supplies the game's shared services by overriding BuilderResolver, creating or finding most of
 * them on first request and caching them in fields. Services come from four sources: plain
 * construction, a scene search with FindObjectOfType, GetSingleInstance or resource loading by
 * name, and static instances owned elsewhere. Cached interface references are checked through
 * IsMissing, while concrete Unity fields use a plain null test. The transaction factory, tracking
 * API and readable-name provider are built anew on every call.
 */
using System;
using Talvania;
using UnityEngine;
using Talvania.Utils;

public class DragonResolver : BuilderResolver
{
    IChallengesData challengesData;
    PreloaderFactory preloaderFactory;
    ITransactionAtEnemyKingdom transactionAtEnemyKingdom;
    ITransactionManager transactions;
    IScreenLogger screenLogger;
    IChat messenger;
    IUI uiForTown;
    IUIForMyTown uiForMyTown;
    IUIForEnemyTown uiForEnemyTown;
    IUIForReplayTown uiForReplayTown;
    UIPopUpBehaviour uiPopUpBehaviour;
    UIPreloader uiBlockingPreloader;
    IUIPopUpDisplayer popUpDisplayer;
    IUIPopUpDisplayer popUpDisplayerOnUserActivityTimeOut;
    UIPopUp popUp;
    UIPopUp popUpOnUserActivityTimeOut;
    IUITutorialStept uiTutorial;
    ITutorialHighLightFinder tutorialHighLightFinder;
    private LangClient _langClient;
    private ITutorialData tutorialDataManager;
    private GamingNetwork _gamingNetwork;
    private AssetBundleLoader _assetBundleLoader;
    private ProgressLoaderGame _progressLoader;
    private IconFactory iconFactoryForIcons;
    private IconFactory iconFactoryForTroops;
    private IUIProvider uiProvider;
    private IReplaysPersistanceManager replaysPersistanceManager;


    /// <summary>
    /// Built here rather than looked up, so a plain null test is enough to create it once and reuse
    /// it.
    /// </summary>
    public override	IChallengesData GetChallengesData()
    {
        if (null == challengesData)
        {
            challengesData = new ChallengesData();
        }
        return challengesData;
    }

    public override PreloaderFactory GetPreloaderFactory()
    {
        if (null == preloaderFactory)
        {
            preloaderFactory = new PreloaderFactory();
        }
        return preloaderFactory;
    }

    /// <summary>
    /// No instance is cached, so each call yields a distinct factory.
    /// </summary>
    public override ITransactionFactory GetTransactionFactory() 
    {
        return new DragonTransactionFactory();
    }

    public override ITransactionAtEnemyKingdom GetTransactionForEnemyKingdom()
    {
        if (IsMissing(transactionAtEnemyKingdom))
        {
            // Looked up through GetSingleInstance under this name only when IsMissing reports the
            // cached reference absent.
            transactionAtEnemyKingdom = GetSingleInstance<TransactionAtEnemyKingdomBase>("TransactionAtEnemyKingdom");
        }
        return transactionAtEnemyKingdom;
    }

    public override ITransactionManager GetTransactionManager()
    {
        if (IsMissing(transactions))
        {
            // FindObjectOfType returns null when no active TransactionManager is in the scene, and
            // that null is returned to the caller.
            transactions = UnityEngine.Object.FindObjectOfType<TransactionManager>();
        }
        return transactions;
    }

    public override ITrackingAPI GetTrackingAPI()
    {
        return new DragonTracking();
    }

    public override IReadableNameProvider GetReadableNameProvider()
    {
        return new ReadableNameProvider();
    }

    public override IScreenLogger GetScreenLogger()
    {
        if (IsMissing(screenLogger))
        {
            screenLogger = GetSingleInstance<ScreenLogger>("ScreenLogger");            
        }
        return screenLogger;
    }

    public override IChat Chat()
    {
        if (IsMissing(messenger))
        {
            // The cached IChat is the Chat MonoBehaviour itself, so Send and IsConnected go
            // straight to that component.
            messenger = GetSingleInstance<Chat>("Chat");
        }
        return messenger;
    }

    public override IUI GetUIForTown()
    {
        if (IsMissing(uiForTown))
        {
            // The search is by the base type UIBase, so any active subclass in the scene satisfies
            // it; if there are several, Unity does not specify which one is found.
            uiForTown = UnityEngine.Object.FindObjectOfType<UIBase>();
        }
        return uiForTown;
    }

    public override IUIForMyTown GetUIForMyTown()
    {
        if (IsMissing(uiForMyTown))
        {
            uiForMyTown = UnityEngine.Object.FindObjectOfType<DragonUIForMyKingdomBase>();
        }
        return uiForMyTown;
    }

    public override IUIForEnemyTown GetUIForEnemyTown()
    {
        if (IsMissing(uiForEnemyTown))
        {
            uiForEnemyTown = UnityEngine.Object.FindObjectOfType<DragonUIForEnemyKingdom>();
        }
        return uiForEnemyTown;
    }

    public override IUIForReplayTown GetUIForReplayTown()
    {
        if (IsMissing(uiForReplayTown))
        {
            uiForReplayTown = UnityEngine.Object.FindObjectOfType<DragonUIForReplayKingdom>();
        }
        return uiForReplayTown;
    }

    public override UIPopUpBehaviour GetUIPopUpBehaviour()
    {
        // Unity's overloaded == also treats a destroyed object as null, so a destroyed behaviour
        // is searched for again.
        if (uiPopUpBehaviour == null)
        {
            uiPopUpBehaviour = UnityEngine.Object.FindObjectOfType<UIPopUpBehaviour>();
        }
        return uiPopUpBehaviour;
    }

    public override CommonMessages GetCommonMessages()
    {
        // Not cached here; whatever the static scene instance holds at call time is returned.
        return CommonMessages.SceneInstance;
    }

    public override IHideable GetBlockingLoadingOverlay()
    {
        if (uiBlockingPreloader == null)
        {
            // Created from the resource named UIBlockingPreloader on first use and reused
            // afterwards.
            uiBlockingPreloader = GetSingleInstanceFromResources<UIPreloader>("UIBlockingPreloader");
        }
        return uiBlockingPreloader;
    }

    public override IUIPopUpDisplayer GetPopUpDisplayer()
    {
        // Both displayers go through GetPopUp, each with its own pair of fields and resource name,
        // so the two never share instances.
        GetPopUp(ref popUpDisplayer, ref popUp, "UIPopUp");
        return popUpDisplayer;
    }

    public override IUIPopUpDisplayer GetPopUpDisplayerOnUserActivityTimeOut()
    {
        GetPopUp(ref popUpDisplayerOnUserActivityTimeOut, ref popUpOnUserActivityTimeOut, "UIPopUpOnUserActivityTimeOut");
        return popUpDisplayerOnUserActivityTimeOut;
    }

    private void GetPopUp(ref  IUIPopUpDisplayer uiPopUpDisplayer, ref UIPopUp iPhoneStylePopUpInstance, string uiPopUpName)
    {
        // A new pair is built when either the displayer or the stored popup is null, which
        // replaces both references together.
        if (null == uiPopUpDisplayer || iPhoneStylePopUpInstance == null)
        {
            iPhoneStylePopUpInstance = LoadInstanceFromResources<UIPopUp>(uiPopUpName);
            // A second copy of the same resource is loaded and handed only to UIPopUpManager, so
            // the manager drives two independent popups.
            UIPopUp layer2PopUpInstance = LoadInstanceFromResources<UIPopUp>(uiPopUpName);
            uiPopUpDisplayer = new UIPopUpManager(iPhoneStylePopUpInstance, layer2PopUpInstance);
        }
    }

    public override IUITutorialStept GetUITutorial()
    {
        // When a UITutorial is found, it and the resolver end up sharing one highlight finder: a
        // tutorial without one gets the resolver's finder, and a tutorial that has one replaces
        // the resolver's cached finder.
        if (IsMissing(uiTutorial))
        {         
            uiTutorial = UnityEngine.Object.FindObjectOfType<UITutorial>();
            if(uiTutorial != null)
            {
                if(uiTutorial.HighLightFinder == null) 
                {
                    uiTutorial.SetHighLightFinder(GetTutorialHighLightFinder());
                }
                else
                {
                    tutorialHighLightFinder = uiTutorial.HighLightFinder;
                }
            }
        }

        return uiTutorial;
    }

    public override ITutorialHighLightFinder GetTutorialHighLightFinder()
    {
        if (null == tutorialHighLightFinder)
        {
            tutorialHighLightFinder = new UITutorialHighlightFinder();
        }

        return tutorialHighLightFinder;
    }

    public override LangClient GetLangClient()
    {
        // Built once from GetLangSettings; later calls return the same client.
        if(_langClient ==null) _langClient = new LanguageClient(GetLangSettings()); 
        return _langClient;
    }

    public override LangSettings GetLangSettings()
    {
        // Read from LanguageSettings.Instance on each call rather than cached.
        return LanguageSettings.Instance.Values;
    }

    public override  ITutorialData GetTutorialDataManager()
    {
        if (IsMissing(tutorialDataManager))
        {
            tutorialDataManager = UnityEngine.Object.FindObjectOfType<TutorialDataManagerBase>();
        }

        return tutorialDataManager;
    }

    public override GamingNetwork GetGamingNetwork()
    {
        if(_gamingNetwork == null)
        {
            // The adapter is created only here, once, together with the DragonGamingNetwork that
            // wraps it.
            IGamingNetworkAdapter gamingNetworkAdapter = GetGamingNetworkAdapter();
            _gamingNetwork = new DragonGamingNetwork(gamingNetworkAdapter);
        }
        return _gamingNetwork;
    }
    
    IGamingNetworkAdapter GetGamingNetworkAdapter()
    {
        // Returns a new adapter on each call; GetGamingNetwork calls it just once.
        return new GooglePlayGamesAdapter();
    }
    
    public override AssetBundleLoader GetAssetBundleLoader()
    {
        if(_assetBundleLoader==null) _assetBundleLoader = 
                GetSingleInstance<AssetBundleLoader>("AssetBundleLoader");
        return _assetBundleLoader;
    }
    
    public override ProgressLoaderGame GetProgressLoader()
    {
        // A plain null test, so a missing or destroyed ProgressLoaderGame (Unity's == counts
        // destroyed as null) triggers a new scene search.
        if(_progressLoader==null) 
            _progressLoader = UnityEngine.Object.FindObjectOfType<ProgressLoaderGame>();
        return _progressLoader;
    }
    
    public override IHideable GetLoadingScreenOverlay()
    {
        return LoadingScreenOverlay.Instance;
    }

    public override IconFactory GetIconFactoryForIcons()
    {
        if (iconFactoryForIcons == null)
        {
            // Resources.Load returns null when the asset is absent, so a missing asset is looked
            // up and logged again on every call.
            iconFactoryForIcons = Resources.Load<IconFactory>("IconFactory-Icons");
            Logger.Log("Load IconFactory-Icons", Talvania.Utils.DebugLogType.TagReceipt);
        }

        return iconFactoryForIcons;
    }
    
    public override IconFactory GetIconFactoryForTroops()
    {
        if (iconFactoryForTroops == null)
        {
            // Same lazy load as the icons factory, with its own resource name and field.
            iconFactoryForTroops = Resources.Load<IconFactory>("IconFactory-Troops");
            Logger.Log("Load IconFactory-Troops", Talvania.Utils.DebugLogType.TagReceipt);
        }

        return iconFactoryForTroops;
    }

    public override IUIProvider GetUIProvider()
    {
        if (IsMissing(uiProvider))
        {
            uiProvider = UnityEngine.Object.FindObjectOfType<UIProvider>();
        }

        return uiProvider;
    }

    public override IReplaysPersistanceManager GetReplaysPersistanceManager()
    {
        if(IsMissing(replaysPersistanceManager))
        {
            replaysPersistanceManager = UnityEngine.Object.FindObjectOfType<ReplaysPersistanceManager>();
        }
        return replaysPersistanceManager;
    }
}
