using System.Collections.Generic;

/// <summary>
/// The tabs of a tabs view: pressing a tab selects it, and only the selected tab's content shows.
/// The first ActiveTabsCount tabs show; the rest are hidden.
/// </summary>
public class UITabsManager
{
    private List<IUITab> tabs = new List<IUITab>();
    private int selectedTab = -1;
    private int activeTabsCount;

    public UITabsManager(IUITabsFactory factory)
    {
        for (int i = 0; i < factory.AvailableTabsCount; i++)
        {
            IUITab tab = factory.CreateTab();
            tab.Pressed += OnTabPressed;
            tabs.Add(tab);
        }
        activeTabsCount = tabs.Count;
    }

    public int SelectedTab
    {
        get { return selectedTab; }
        set
        {
            selectedTab = value;
            for (int i = 0; i < tabs.Count; i++)
            {
                tabs[i].IsSelected = i == value;
            }
        }
    }

    public int ActiveTabsCount
    {
        get { return activeTabsCount; }
        set
        {
            activeTabsCount = value;
            for (int i = 0; i < tabs.Count; i++)
            {
                tabs[i].IsActive = i < value;
            }
        }
    }

    /// <summary>
    /// The tab at index shows the content under the title. A null content shows nothing.
    /// </summary>
    public void SetTab(int index, IUITabContent content, string title)
    {
        SetTab(index, content);
        tabs[index].Title = title;
    }

    /// <summary>
    /// The tab at index shows the content under the title it has.
    /// </summary>
    public void SetTab(int index, IUITabContent content)
    {
        IUITab tab = tabs[index];
        tab.Content = content;
        if (content != null)
        {
            content.IsVisible = index == selectedTab;
        }
    }

    public void EnableActiveTabs()
    {
        for (int i = 0; i < activeTabsCount && i < tabs.Count; i++)
        {
            tabs[i].IsEnabled = true;
        }
    }

    /// <summary>
    /// The player can't leave the selected tab until the tabs are enabled again.
    /// </summary>
    public void DisableNonSelectedTabs()
    {
        for (int i = 0; i < tabs.Count; i++)
        {
            if (i != selectedTab)
            {
                tabs[i].IsEnabled = false;
            }
        }
    }

    private void OnTabPressed(IUITab tab)
    {
        SelectedTab = tabs.IndexOf(tab);
    }
}
