/*
 * Tab that lists available guilds. Refresh clears the pooled item views and asks the data provider
 * for the list while a preloader shows; the callback then fills up to scrollListUtils.MaxItems
 * items in order. Presses on an item's view are forwarded to ViewButtonPressed when it is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIListOfGuilds : UIGuildTabContent
{
    [SerializeField] private UIGuildItemInfo guildItemInfoPrefab;

    public Action<String> ViewButtonPressed { private get; set; }

    public IAvailableGuildListDataProvider DataProvider { private get; set; }

    #region List info

    private UIPreloader loading;

    [SerializeField]
    private UIScrollListUtils scrollListUtils = new UIScrollListUtils();

    private List<UIGuildItemInfo> items = new List<UIGuildItemInfo>();

    #endregion

    #region Lifecycle

    void Awake()
    {
        InitializeComponents();
        loading = Locator.PreloaderFactory.CreatePreloaderInstance(scrollListUtils.MyTransform);
        loading.IsVisible = false;
    }

    #endregion

    #region Components

    private void InitializeComponents()
    {
        items = scrollListUtils.InstantiateComponents(guildItemInfoPrefab);
        for (int i = 0; i < items.Count; i++)
        {
            items[i].OnViewGuild = OnViewButtonPressed;
        }
    }

    #endregion

    #region List

    private void ResetList()
    {
        scrollListUtils.ResetComponents(items);
    }

    private void SetGuildInfoList(List<GuildItemInfoData> listGuilds)
    {
        // Hides the preloader shown by GetGuildInfoList.
        loading.IsVisible = false;
        int i = 0;
        // The results and the item pool are copied into arrays before filling, so the loop reads
        // these copies rather than the lists.
        var listAfterSlice = new GuildItemInfoData[listGuilds.Count];
        listGuilds.CopyTo(listAfterSlice, 0);
        var auxList = new UIGuildItemInfo[items.Count];
        items.CopyTo(auxList);
        foreach (var item in listAfterSlice)
        {
            // Entries past MaxItems are skipped: 60 guilds with the default 50 fill 50 items and
            // ignore the rest.
            if (i < scrollListUtils.MaxItems)
            {
                auxList[i].SetUp(item);
                scrollListUtils.AddItemToScrollList(items[i].gameObject);
                i++;
            }
        }
    }

    #endregion

    #region Buttons Actions

    private void GetGuildInfoList()
    {
        DataProvider.GetAvailableGuildList(SetGuildInfoList);
        loading.IsVisible = true;
    }

    #endregion

    #region Public interface

    public void Refresh()
    {
        // The list is cleared before the request, so old entries are not shown while loading.
        ResetList();
        GetGuildInfoList();
    }

    #endregion

    #region Delegates

    void OnViewButtonPressed(string guildId)
    {
        if (ViewButtonPressed != null)
        {
            ViewButtonPressed(guildId);
        }
    }

    #endregion
}
