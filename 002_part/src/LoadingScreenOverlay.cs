/*
 * Singleton loading overlay whose visibility switches its text, background and input blocker
 * together. Whenever it is shown, and once at Start, the blocker is resized to the town UI's
 * screen size.
 */
using UnityEngine;

public class LoadingScreenOverlay : MonoBehaviour , IHideable
{
    [SerializeField] private GameObject textContainer;
    [SerializeField] private GameObject backgroundContainer;
    [SerializeField] private UIButtonBase blocker;

    private static LoadingScreenOverlay instance;
    private bool isVisible = true;

    public static IHideable Instance { get { return instance; } }
    public bool IsVisible
    {
        get { return isVisible; }
        set { ChangeVisibility(value); }
    }

    private void ChangeVisibility (bool isVisible)
    {
        textContainer.gameObject.SetActive(isVisible);
        backgroundContainer.gameObject.SetActive(isVisible);
        blocker.gameObject.SetActive(isVisible);
        this.isVisible = isVisible;

        if (isVisible)
            RefreshSize();
    }

    void Awake()
    {
        // Only the first overlay to wake becomes the instance, and OnDestroy clears it only when
        // this object is the registered one.
        if (instance == null)
            instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        RefreshSize();
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    void RefreshSize()
    {
        UIBase uIForTown = Locator.UIForTown as UIBase;
        // Without a town UI the blocker keeps its previous size.
        if (uIForTown != null)
        {
            blocker.SetSize(uIForTown.ScreenSize.x, uIForTown.ScreenSize.y);
            blocker.CalcSize();
        }
    }
}
