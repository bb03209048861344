/*
 * Gives small popup menus shared behaviour for being anchored to a screen point. Awake hooks the
 * visit button, creates a transparent overlay that closes the menu when pressed, and shifts
 * positionHelper by offset. Start then hides the menu. Show has the subclass set up its buttons,
 * moves positionHelper to the requested point with its y adjusted to fit the screen, and activates
 * the menu.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class UIGuildPopUpMenuBase : MonoBehaviour
{
    [SerializeField] private Vector3 offset = new Vector3(0, 0, -10);
    [SerializeField] private Vector3 offsetOverlay = new Vector3(0, 0, -10);

    [SerializeField] protected UIFlexibleContainer background;
    [SerializeField] private UIOverlay overlayPrefab;
    [SerializeField] Transform positionHelper;

    [SerializeField] protected UIButtonForScroolList buttonVisit;

    UIOverlay overlay;

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    protected abstract string UserId { get; }

    void Start()
    {
        Hide();
    }
    
    void InstanceOverlay()
    {
        overlay = MonoBehaviour.Instantiate(overlayPrefab) as UIOverlay;

        overlay.transform.parent = transform;
        overlay.transform.localPosition = offsetOverlay;
        overlay.IsCompletelyTransparent = true;
        overlay.IsVisible = true;
        // A press on the overlay closes the menu.
        overlay.PressBlockerDelegate = OnCloseButtonPressed;
    }
    
    void Awake()
    {        
        RegisterDelegates();

        InstanceOverlay();
        
        // Applied once. SetupPopUpPosition later replaces x and y but keeps z, so only the z part
        // of this offset lasts.
        positionHelper.position += offset;
    }
    
    protected virtual void RegisterDelegates()
    {
        buttonVisit.Pressed += OnButtonVisit;
    }

    void OnDestroy()
    {
        UnRegisterDelegates();
        
        overlay.PressBlockerDelegate = null;
    }
    
    protected virtual void UnRegisterDelegates()
    {
        buttonVisit.Pressed -= OnButtonVisit;
    }

    public void Show(Vector2 position)
    {
        SetupButtons();
        SetupPopUpPosition(position);
        IsVisible = true;
    }

    public void Hide()
    {
        IsVisible = false;
    }

    void OnCloseButtonPressed(IPressable obj)
    {
        Hide();
    }
    
    void OnButtonVisit(IPressable obj)
    {
        // Visits the town of the subclass's UserId, then closes the menu.
        MyKingdomManagerBase.Instance.SceneLoader.TryToLoadFriendTown(UserId);
        Hide();
    }
    
    protected abstract void SetupButtons();

    protected abstract List<UIButtonForScroolList> GetButtons();

    void SetupPopUpPosition(Vector2 position)
    {
        float halfScreenSizeY = (Locator.UIForTown as UIBase).ScreenSize.y / 2;
        float halfBackgroundHeight = background.Height / 2;

        float sum = CalcYPositionHelper(position.y, halfScreenSizeY, halfBackgroundHeight);

        positionHelper.position = new Vector3(position.x, sum, positionHelper.position.z);
    }
    
    /// <summary>
    /// If y minus half the menu height falls below minus half the screen, the result is a quarter
    /// screen below centre. If y plus half the height passes half the screen, the menu is clamped
    /// so its top meets it. Otherwise y is kept. Example with half screen 400 and half height 100:
    /// -350 gives -200, 350 gives 300, and 0 stays 0.
    /// </summary>
    float CalcYPositionHelper(float YPosition, float halfScreenSizeY, float halfBackgroundHeight)
    {
        float valueIfItDoesNotBelongOnTheScreen = (halfScreenSizeY  -YPosition + halfBackgroundHeight);
        if(valueIfItDoesNotBelongOnTheScreen > (halfScreenSizeY * 2))
        {
            return (-(halfScreenSizeY / 2));
        }
        
        float valueIfTheButtonsOutsideOfScreen = (halfScreenSizeY  - YPosition - halfBackgroundHeight);
        if(valueIfTheButtonsOutsideOfScreen < 0)
        {
            return halfScreenSizeY - halfBackgroundHeight;
        }
        
        return YPosition;
    }
}
