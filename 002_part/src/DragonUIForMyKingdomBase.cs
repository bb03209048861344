/*
 * Player's-kingdom UI shared by the normal and tutorial scenes, with subclasses supplying the
 * service locator. On Awake it starts the language client and creates a VFX camera. On scene load
 * it fills the locator with service instances parented under this object, runs the base setup,
 * then prepares messages and a hidden new-egg message. Other methods react to eggs being placed,
 * newborn dragons and shop visibility, and build the rate-app popup lazily on first request.
 */
using UnityEngine;

public abstract class DragonUIForMyKingdomBase : UIForMyTownBase
{
    [SerializeField]
    private VFXCamera vfxCameraPrefab;

    public DragonUIMessageEgg prefabMessageEgg;
    public UIRateApp prefabPopUpRateApp;

    private DragonUI3DWidgetFactoryAtMyKigndom widgetFactory;
    private DragonUIMessageEgg messageNewEggType;
    private UIRateApp popUpRateApp;
    private VFXCamera vfxCamera;

    public VFXCamera VfxCamera
    {
        get
        {
            return vfxCamera;
        }
    }

    public DragonUIMessageEgg MessageNewEggType
    {
        get
        {
            return messageNewEggType;
        }
    }

    #region Unity methods

    protected override void Awake()
    {
        // The camera is created before base.Awake, so VfxCamera is already set while the base
        // setup runs.
        Locator.LangClient.Init();
        InitializeVFXCamera();
        base.Awake();
    }

    public override void OnSceneLoaded()
    {
        // Initialize must come before InstantiateServices, which fills the dictionaries Initialize
        // creates. Both run before base.OnSceneLoaded and InitializeMessage, so GetService finds
        // ready instances.
        ServiceLocator.Initialize(transform);
        ServiceLocator.InstantiateServices();

        base.OnSceneLoaded();

        InitializeMessage();
        SetMessageNewEggType();
    }

    protected override UI3DWidgetFactoryAtMyTown WidgetFactory
    {
        get
        {
            if (widgetFactory == null)
            {
                widgetFactory = Resources.Load<DragonUI3DWidgetFactoryAtMyKigndom>("UI-WidgetFactoryAtMyTown");
                Talvania.Utils.Logger.Log("Load UI-WidgetFactoryAtMyTown", Talvania.Utils.DebugLogType.UI);
            }
            
            return widgetFactory;
        }
    }
    #endregion

    private void InitializeVFXCamera()
    {
        vfxCamera = Instantiate(vfxCameraPrefab) as VFXCamera;
        vfxCamera.transform.parent = transform;
        vfxCamera.transform.position = Vector3.zero;
    }

    protected virtual void InitializeMessage()
    {
        UIDragonDen dragonDen = ServiceLocator.GetService<UIDragonDen>();
        // Zeroes the den's local x and y and keeps its z depth.
        dragonDen.transform.localPosition = new Vector3(0, 0, dragonDen.transform.localPosition.z);
		
		(buildingInfoMsg as UIBuildingInfo).gameObject.SetActive(true);
    }

    public void ShowNewBornInfoWindow(HatcherData data)
    {
        // An Invalid subtype means there is no dragon to show, so the info window stays closed.
        if(data.Subtype != DragonSubtype.Invalid)
        {
            UIDragonInfo dragonInfo = ServiceLocator.GetService<UIDragonInfo>();
            dragonInfo.IsVisible = true;
            dragonInfo.SetUpForNewBorn(data);
        }
    }

    public void OnEggPlaced(PlaceableDragonNest element)
    {
        // A nest gets its HUD only once, and later placements of the same element reuse it.
        if (element.Hud == null)
        {
            element.Hud = WidgetFactory.CreatePlaceableElementHud(element);
        }
        // This is the screen's own HUD bar, not the element's.
        Hud.ContextualBar.IsVisible = true;
    }

    public override void OnShopContentVisibilityChanged(bool isVisible)
    {
        // Reads Shop.IsVisible instead of the argument, and acts only while the bar is shown,
        // hiding it when the shop is open. The Hud checks use Unity's null test, which also treats
        // destroyed objects as null.
        if (Hud && Hud.ContextualBar && Hud.ContextualBar.IsVisible)
        {
            Hud.ContextualBar.IsVisible = !Shop.IsVisible;
        }
    }

    private void SetMessageNewEggType()
    {
        if (prefabMessageEgg == null)
        {
            Debug.LogWarning("Missing prefab prefabMessageEgg component");
        }
        else
        {
            messageNewEggType = Instantiate(prefabMessageEgg) as DragonUIMessageEgg;
            messageNewEggType.transform.parent = transform;
            // Sets the world position to (0, 0, -0.2), and the message starts hidden.
            messageNewEggType.transform.position = Vector3.zero - Vector3.forward * 0.2f;
            messageNewEggType.IsVisible = false;
        }
    }

    private void SetPopUpRateApp()
    {
        if (prefabPopUpRateApp == null)
        {
            Debug.LogWarning("Missing prefab prefabPopUpRateApp component");
        }
        else
        {
            popUpRateApp = Instantiate(prefabPopUpRateApp) as UIRateApp;
            popUpRateApp.transform.parent = transform;
            // Sets the world position to (0, 0, -2), and the popup is shown as soon as it is
            // created.
            popUpRateApp.transform.position = Vector3.zero - Vector3.forward * 2f;
            popUpRateApp.IsVisible = true;
        }
    }

    public void ShowPopUpRateApp()
    {
        // The first call creates the popup, which also shows it; later calls reuse the same
        // instance.
        if (popUpRateApp == null)
        {
            SetPopUpRateApp();
        }
        else
        {
            popUpRateApp.IsVisible = true;
        }
    }
}
