using UnityEngine;

/// <summary>
/// Makes the HUDs over the elements of the player's town: a HUD with its time progress bar, set
/// up on the element. Loaded from Resources as an asset that holds the widgets' prefabs.
/// </summary>
public class UI3DWidgetFactoryAtMyTown : ScriptableObject
{
    [SerializeField]
    private UITimeProgressBar timeProgressBarPrefab;

    [SerializeField]
    private UIResourceBubble resourceBubblePrefab;

    public HudPlaceableBuilding CreatePlaceableElementHud(PlaceablePlacedElement element)
    {
        HudPlaceableBuilding hud = CreateElementHud(element);
        SetUpElementHud(ref hud, element);
        return hud;
    }

    protected virtual HudPlaceableBuilding CreateElementHud(PlaceablePlacedElement element)
    {
        GameObject hudObject = new GameObject("Hud");
        return hudObject.AddComponent<HudPlaceableBuilding>();
    }

    protected virtual void SetUpElementHud(ref HudPlaceableBuilding hud, PlaceablePlacedElement element)
    {
        hud.TimeProgressBar = Instantiate(timeProgressBarPrefab) as UITimeProgressBar;
        hud.SetUp(element);
    }

    protected UIResourceBubble CreateResourceBubble()
    {
        return Instantiate(resourceBubblePrefab) as UIResourceBubble;
    }
}
