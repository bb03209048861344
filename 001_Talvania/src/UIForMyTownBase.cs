using UnityEngine;

/// <summary>
/// Interface of the player's own town. Its windows come from the game's service locator (the shop
/// and the building info among them); the HUD, the alerts and the validation messages are set in
/// the inspector.
/// </summary>
public abstract class UIForMyTownBase : UIForTownBase, IUIForMyTown
{
    [SerializeField]
    private HudMyTown hud;
    [SerializeField]
    private UIAlertMessageManager alertMessageManager;
    [SerializeField]
    private UIMessagesForEditionValidation messagesForValidation;

    /// <summary>
    /// The building info window, set once the scene is loaded.
    /// </summary>
    protected MonoBehaviour buildingInfoMsg;

    public abstract IServiceLocator ServiceLocator { get; }

    /// <summary>
    /// Makes the HUDs of the town's elements.
    /// </summary>
    protected abstract UI3DWidgetFactoryAtMyTown WidgetFactory { get; }

    public HudMyTown Hud
    {
        get { return hud; }
    }

    public IShop Shop
    {
        get { return ServiceLocator.GetService<Shop>(); }
    }

    public UIAlertMessageManager AlertMessageManager
    {
        get { return alertMessageManager; }
    }

    public IUIMessagesForEditionValidation MessagesForValidation
    {
        get { return messagesForValidation; }
    }

    /// <summary>
    /// The subclass fills the service locator before this runs. The chat connects once the town's
    /// interface is up.
    /// </summary>
    public override void OnSceneLoaded()
    {
        base.OnSceneLoaded();
        buildingInfoMsg = ServiceLocator.GetService<UIBuildingInfo>();
        Locator.Chat.OnSceneLoaded();
    }

    public void OnAlertMessageRequired(AlertMessageType type, string text)
    {
        alertMessageManager.Show(type, text);
    }

    /// <summary>
    /// The contextual bar shows the boost's button while a building boosts, so it is refreshed.
    /// </summary>
    public void OnBuildingBoostEnded(IBoostable building)
    {
        hud.ContextualBar.Refresh();
    }

    public void OnSucceededPurchase()
    {
        alertMessageManager.Show(AlertMessageType.BuyComplete);
    }

    public HudPlaceableBuilding CreateHud(PlaceablePlacedElement element)
    {
        return WidgetFactory.CreatePlaceableElementHud(element);
    }

    /// <summary>
    /// Called when the shop's content is shown or hidden.
    /// </summary>
    public virtual void OnShopContentVisibilityChanged(bool isVisible)
    {
    }
}
