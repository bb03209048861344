/*
 * Guild search tab. The search button is enabled each frame only while the name field is valid,
 * and pressing it clears the list and asks the data provider for guilds matching the typed text.
 * Results fill a pool of pre-made item views, and an empty result shows the not-found label.
 * Presses on an item's view are forwarded to ViewSearchedGuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGuildSearch : UIGuildTabContent
{
    [SerializeField] private UIGuildItemInfo guildItemInfoPrefab;
    [SerializeField] private UIButtonBase searchButton;
    [SerializeField] private UITextfieldValidatorForGuildName textField;
    [SerializeField] private UILabel notFoundLabel;

    public Action<String> ViewSearchedGuild { private get; set; }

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
        searchButton.Pressed += OnPressSearch;
        // The preloader is created under the scroll list and stays hidden until a request starts.
        loading = Locator.PreloaderFactory.CreatePreloaderInstance(scrollListUtils.MyTransform);
        loading.IsVisible = false;
        notFoundLabel.gameObject.SetActive(false);
    }

    #endregion

    #region Components

    private void InitializeComponents()
    {
        items = scrollListUtils.InstantiateComponents(guildItemInfoPrefab);
        for (int i = 0; i < items.Count; i++)
        {
            items[i].OnViewGuild = OnViewSearchedGuild;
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
        loading.IsVisible = false;

        if (listGuilds.Count == 0)
        {
            // An empty result leaves the list cleared and only shows the label.
            notFoundLabel.gameObject.SetActive(true);
        }
        else
        {
            var i = 0;

            // Results fill the pooled items in order; the pool holds scrollListUtils.MaxItems
            // views, 50 by default.
            foreach (var item in listGuilds)
            {
                items[i].SetUp(item);
                scrollListUtils.AddItemToScrollList(items[i].gameObject);
                i++;
            }
        }
    }

    #endregion

    #region Buttons Actions

    private void GetGuildInfoList()
    {
        DataProvider.GetAvailableGuildList(SetGuildInfoList, textField.text);
        // The preloader is shown after the request is made, and SetGuildInfoList hides it again
        // when the results arrive.
        loading.IsVisible = true;
    }

    #endregion

    void Update()
    {
        searchButton.IsEnabled = textField.IsTextfieldValid;
    }

    #region Public interface

    public void Refresh()
    {
        ResetList();
        notFoundLabel.gameObject.SetActive(false);
        textField.Reset();
    }

    #endregion

    #region Delegates

    void OnViewSearchedGuild(string guildId)
    {
        // Presses are ignored while no ViewSearchedGuild handler is set.
        if (ViewSearchedGuild != null)
        {
            ViewSearchedGuild(guildId);
        }
    }

    #endregion

    #region Private Callbacks
    void OnPressSearch(IPressable button)
    {
        notFoundLabel.gameObject.SetActive(false);
        ResetList();
        GetGuildInfoList();
    }
    #endregion
}
