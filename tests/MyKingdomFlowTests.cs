using System.Linq;
using System.Text.Json.Nodes;
using Talvania.Server;
using UnityEngine;
using Xunit;

// The My Kingdom scene as example/ builds it: a tapped building's contextual bar and what its
// buttons open or do, the HUD's leaderboards and settings buttons, and a refused
// edition's pop-up.
public class MyKingdomFlowTests
{
    // Each dragon building's own button opens its window or runs its action; a construction site's
    // skip stands the building at once for its amber.
    [Fact]
    public void ContextualButtonsOfTheDragonBuildingsDoTheirActions()
    {
        using var host = new GameHost();
        AddBuildings(host, ("BreedingTunnel", "breedingTunnel-0000a2", 5, 5), ("GuildOracle", "guildOracle-0000a3", 5, 28), ("DragonDen", "dragonDen-0000a4", 28, 5));
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        IServiceLocator windows = Locator.UIForMyTown.ServiceLocator;

        TapAndPress(kingdom, "aldric-breedingTunnel-0000a2", UIWrapper.Instance.GetBreedButtonType());
        Assert.True(windows.GetService<UIDragonBreeding>().IsVisible);
        TapAndPress(kingdom, "aldric-dragonDen-0000a4", UIWrapper.Instance.GetDragonDenButtonType());
        Assert.True(windows.GetService<UIDragonDen>().IsVisible);
        TapAndPress(kingdom, "aldric-guildOracle-0000a3", UIWrapper.Instance.GetGuildOracleButtonType());
        Assert.True(windows.GetService<UIGuildOracle>().IsVisible);
        host.RunUntil(() => GameScenes.Get<UITabsView>(windows.GetService<UIGuildOracle>(), "tabs").Manager.ActiveTabsCount == 3, 300);
        TapAndPress(kingdom, "aldric-guildOracle-0000a3", UIWrapper.Instance.GetGuizmosButtonType());
        Assert.True(windows.GetService<UIGizmos>().IsVisible);
        TapAndPress(kingdom, "aldric-summoningPortal1", UIWrapper.Instance.GetSummonTroopsButtonType());
        Assert.True(UITroopsMessage.Instance.IsVisible);

        ShopFlowTests.BuyFromShop(BuildingSubtype.IronMine);
        BasicUnderConstructionBuildingInfo site = kingdom.BuildingsUnderConstruction.Single();
        Assert.DoesNotContain(kingdom.Buildings, b => SceneElementUtils.CheckElementsIntersection(b.transform.position, b.Size, site.transform.position, site.Size));
        int amber = kingdom.MyTownResources.GetAmount((int)ResourceType.Amber);
        TapAndPress(kingdom, site.ElementID, UIWrapper.Instance.GetSkipButtonType());
        Assert.Empty(kingdom.BuildingsUnderConstruction);
        Assert.Contains(kingdom.Buildings, b => b.ElementID == site.ElementID);
        Assert.True(kingdom.MyTownResources.GetAmount((int)ResourceType.Amber) < amber);
        Assert.Empty(EngineHost.Exceptions);
    }

    // The HUD's leaderboards button fills both rankings' lists from the server; its settings button
    // opens the settings, whose help tab shows the player's support code.
    [Fact]
    public void HudOpensTheLeaderboardsAndTheSettings()
    {
        using var host = new GameHost();
        StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        HudMyKingdom hud = (HudMyKingdom)Locator.UIForMyTown.Hud;

        hud.GetComponentInChildren<UILeaderboardButton>().Press();
        UILeaderboards leaderboards = Locator.UIForMyTown.ServiceLocator.GetService<UILeaderboards>();
        host.RunUntil(() => !GameScenes.Get<LeaderboardsService>(leaderboards, "leaderboardService").isLoadingService, 300);
        Assert.Equal(1, GameScenes.Get<UIScrollListUtils>(GameScenes.Get<UIRankingGuildsTab>(leaderboards, "topGuildsTab"), "listUtils").ScrollList.Count);
        Assert.Equal(3, GameScenes.Get<UIScrollListUtils>(GameScenes.Get<UIRankingPlayersTab>(leaderboards, "topPlayersTab"), "listUtils").ScrollList.Count);

        hud.GetComponentInChildren<UISupportButton>().Press();
        UISettings settings = Locator.UIForMyTown.ServiceLocator.GetService<UISettings>();
        Assert.True(settings.IsVisible);
        EngineHost.Step(1f / 30f);
        GameScenes.Get<UIButtonBase>(settings.GetComponentsInChildren<UITabView>()[1], "button").Press();
        Assert.Contains(RalratiaManager.Instance.Platform.GetUUID(), GameScenes.Get<UILabel>(GameScenes.Get<UIHelpTab>(settings, "helpTab"), "infoLabel").Text);
        Assert.Empty(EngineHost.Exceptions);
    }

    // An upgrade the town can't pay shows the scene's pop-up for missing resources; its close
    // button declines it.
    [Fact]
    public void RefusedUpgradeShowsItsPopUp()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        int amber = kingdom.MyTownResources.GetAmount((int)ResourceType.Amber);

        TapAndPress(kingdom, "aldric-castle", UIWrapper.Instance.GetUpgradeButtonType());

        UIPopUp popUp = UnityEngine.Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible);
        Assert.Equal(Locator.Messages.EditionOperationValidator.Find(Availability.NotEnoughResources).title.Text, GameScenes.Get<UILabel>(popUp, "titleLabel").Text);
        UIButtonBase close = GameScenes.Get<UIButtonBase>(popUp, "closeButton");
        Assert.True(close.IsVisible);
        close.Press();
        Assert.False(popUp.IsVisible);
        Assert.Equal(amber, kingdom.MyTownResources.GetAmount((int)ResourceType.Amber));
        Assert.Equal(2, kingdom.MainBuilding.BasicBuildingInfo.Level);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>Buildings of the seeded user, kept by the server before the game starts (ids end in hex, as the server's do).</summary>
    internal static void AddBuildings(GameHost host, params (string Subtype, string Id, int Row, int Column)[] buildings)
    {
        lock (host.Server.State.Lock)
        {
            foreach ((string subtype, string id, int row, int column) in buildings)
            {
                string list = KingdomData.GetListForSubtype(host.Server.State.GameData, subtype);
                ((JsonArray)Kingdom.User(host)["kingdom"][list]).Add(KingdomData.CreateBuilding(host.Server.State.GameData, list, Kingdom.USER + "-" + id, subtype,
                    new JsonObject { ["row"] = row, ["column"] = column }, 1));
            }
        }
    }

    /// <summary>The player taps the kingdom's element where the main camera shows it, then presses a button of its contextual bar.</summary>
    internal static void TapAndPress(MyKingdomManager kingdom, string elementId, int buttonType)
    {
        Tap(kingdom.SlowFindElementInfoById(elementId).ElementBehaviour);
        Locator.UIForMyTown.Hud.ContextualBar.ButtonsInfo.Single(b => b.Type == buttonType && b.Button.gameObject.activeSelf).Button.Press();
        EngineHost.Step(1f / 30f);
    }

    /// <summary>A finger's tap on the screen point where the main camera shows the component.</summary>
    internal static void Tap(Component element)
    {
        Vector3 point = Camera.main.WorldToScreenPoint(element.transform.position);
        Vector2 screen = new Vector2(point.x, point.y);
        Input.SetTouches(new Touch(0, screen, TouchPhase.Began));
        EngineHost.Step(1f / 30f);
        Input.SetTouches(new Touch(0, screen, TouchPhase.Ended));
        EngineHost.Step(1f / 30f);
        Input.SetTouches();
        EngineHost.Step(1f / 30f);
    }

    /// <summary>A finger laid on the component where the main camera shows it, moved to where it shows the point, and lifted.</summary>
    internal static void Drag(Component element, Vector3 point)
    {
        Vector3 from = Camera.main.WorldToScreenPoint(element.transform.position);
        Vector3 to = Camera.main.WorldToScreenPoint(point);
        foreach ((Vector3 screen, TouchPhase phase) in new[] { (from, TouchPhase.Began), (to, TouchPhase.Moved), (to, TouchPhase.Ended) })
        {
            Input.SetTouches(new Touch(0, new Vector2(screen.x, screen.y), phase));
            EngineHost.Step(1f / 30f);
        }
        Input.SetTouches();
        EngineHost.Step(1f / 30f);
    }
}
