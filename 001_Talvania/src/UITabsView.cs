using UnityEngine;

/// <summary>
/// A row of tabs, from the tab views the factory lists, with the content of the selected one.
/// </summary>
public class UITabsView : MonoBehaviour
{
    [SerializeField]
    private UITabsFactory tabsFactory = new UITabsFactory();

    private UITabsManager manager;

    /// <summary>
    /// Made on first use, once the tab views have woken.
    /// </summary>
    public UITabsManager Manager
    {
        get
        {
            if (manager == null)
            {
                manager = new UITabsManager(tabsFactory);
            }
            return manager;
        }
    }

    public int SelectedTab
    {
        get { return Manager.SelectedTab; }
        set { Manager.SelectedTab = value; }
    }
}
