using System.Linq;
using System.Text.Json.Nodes;
using Talvania.Server;
using UnityEngine;
using Xunit;

// The shop, from the start: the HUD's shop button opens it, a building is placed
// and bought, a dragon sentry is bought; the server stand-in keeps what was bought, a wall placed
// just before a raid too.
public class ShopFlowTests
{
    // The shop lists its buildings in its order; the iron mine pressed there is placed on a
    // free tile, bought once its place is confirmed, and kept by the server as a construction site;
    // its cancel, confirmed through the pop-up, gives the cost back and takes the site away.
    [Fact]
    public void BuildingPressedInTheShopIsPlacedAndBought()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = OpenShop(host);

        ShopItem[] items = Items<ShopSectionBuildings>();
        Assert.Equal(GameScenes.ShopBuildings.Select(b => (int)b), items.Select(i => GameScenes.Get<ShopButtonDataForBuilding>(i, "data").subtype));
        Press(items.Single(i => GameScenes.Get<ShopButtonDataForBuilding>(i, "data").subtype == (int)BuildingSubtype.IronMine));
        Assert.False(Locator.UIForMyTown.Shop.IsVisible);
        GameScenes.Get<UIButtonBase>(Object.FindObjectOfType<PlaceAfterPurchaseHelper>(), "confirmButton").Press();
        EngineHost.Step(1f / 30f);

        Assert.Contains("Lumber 4050", GameScenes.HudResources());
        BasicUnderConstructionBuildingInfo site = Assert.Single(kingdom.BuildingsUnderConstruction);
        Assert.Null(Object.FindObjectOfType<PlaceAfterPurchaseHelper>());
        Locator.Transactions.ForceTransactionReport();
        Assert.True(EngineHost.RunUntil(() => ServerElements(host).Any(e => (string)e["id"] == site.ElementID && (string)e["subtype"] == "IronMine"), 300));

        MyKingdomFlowTests.TapAndPress(kingdom, site.ElementID, UIWrapper.Instance.GetCancelButtonType());
        UIPopUp confirmation = Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible);
        Assert.Equal("POPUP_CANCEL_BUILDING_TIME_GATE_TITLE", GameScenes.Get<UILabel>(confirmation, "titleLabel").Text);
        GameScenes.Get<UIButtonText>(confirmation, "acceptButton").Press();
        EngineHost.Step(1f / 30f);
        Assert.Empty(kingdom.BuildingsUnderConstruction);
        Assert.Contains("Lumber 4200", GameScenes.HudResources());
        Locator.Transactions.ForceTransactionReport();
        Assert.True(EngineHost.RunUntil(() => !ServerElements(host).Any(e => (string)e["id"] == site.ElementID), 300));
        Assert.Empty(EngineHost.Exceptions);
    }

    // A building the town can't pay is not bought; the pop-up offers the missing lumber.
    [Fact]
    public void BuildingThePlayerCantAffordIsRefusedWithItsPopUp()
    {
        using var host = new GameHost();
        lock (host.Server.State.Lock)
        {
            host.Server.State.FindUser("aldric")["resources"]["Lumber"] = 100;
        }
        MyKingdomManager kingdom = OpenShop(host);

        Press(Items<ShopSectionBuildings>().Single(i => GameScenes.Get<ShopButtonDataForBuilding>(i, "data").subtype == (int)BuildingSubtype.IronMine));
        GameScenes.Get<UIButtonBase>(Object.FindObjectOfType<PlaceAfterPurchaseHelper>(), "confirmButton").Press();

        UIPopUp popUp = Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible);
        Assert.Equal("POPUP_" + Availability.NotEnoughResources + "_TITLE", GameScenes.Get<UILabel>(popUp, "titleLabel").Text);
        Assert.Equal(100, kingdom.MyTownResources.GetAmount((int)ResourceType.Lumber));
        Assert.Empty(kingdom.BuildingsUnderConstruction);
        Assert.Empty(EngineHost.Exceptions);
    }

    // The shortest dragon sentry is bought with amber and reported; its cooldown keeps a
    // second one from being bought.
    [Fact]
    public void DragonSentryIsBoughtOnceUntilItsCooldownEnds()
    {
        using var host = new GameHost();
        OpenShop(host);

        ShopItem sentry = Items<ShopSectionDragonSentry>().First();
        Press(sentry);
        Press(sentry);

        Assert.Contains("Amber 200", GameScenes.HudResources());
        Assert.True(EngineHost.RunUntil(() => ServerAmber(host) == 200, 60, 1f));
        lock (host.Server.State.Lock)
        {
            JsonNode bought = Assert.Single(host.Server.State.FindUser("aldric")["transactionLog"].AsArray(), t => (int)t["type"] == 35);
            Assert.Equal(1, (int)bought["id"]);
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    // A wall bought and placed takes the builder, as the HUD's counter shows; the
    // find match pressed at once reports it before the kingdom is left, so the raid starts with
    // the wall on the server.
    [Fact]
    public void WallPlacedJustBeforeARaidIsOnTheServerWhenTheRaidStarts()
    {
        using var host = new GameHost();
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, "aldric");

        BuyFromShop(BuildingSubtype.Wall);
        string wall = kingdom.BuildingsUnderConstruction.Single().ElementID;
        Assert.Equal("0/1", GameScenes.Get<UILabel>(Object.FindObjectOfType<HudBuildersIndicator>(), "label").Text);
        GameScenes.Get<UIButtonBase>(Locator.UIForMyTown.Hud, "attackButton").Press();
        EngineHost.Step(1f / 30f);
        GameScenes.Get<UIButtonBase>(Object.FindObjectOfType<UIRaidPvP>(), "findMatchButton").Press();
        StartFlowTests.Play(host, () => PVPKingdomManager.Instance != null && PVPKingdomManager.Instance.IsTownLoaded);
        Assert.Contains(ServerElements(host), e => (string)e["id"] == wall);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>From the start to My Kingdom, where the player presses the HUD's shop button.</summary>
    private static MyKingdomManager OpenShop(GameHost host)
    {
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, "aldric");
        OpenShop();
        Assert.True(Locator.UIForMyTown.Shop.IsVisible);
        return kingdom;
    }

    /// <summary>The player presses the HUD's shop button.</summary>
    internal static void OpenShop()
    {
        Object.FindObjectOfType<HudShopButton>().Press();
        EngineHost.Step(1f / 30f);
    }

    /// <summary>The items of the shop's section, in its list's order.</summary>
    internal static ShopItem[] Items<T>() where T : ShopSection
    {
        UIScrollList list = GameScenes.Get<UIScrollList>(Object.FindObjectOfType<T>(), "list");
        return Enumerable.Range(0, list.Count).Select(i => ((Component)list.GetItem(i)).GetComponent<ShopItem>()).ToArray();
    }

    /// <summary>The HUD's shop button, then the building's item, then the placement's confirm button.</summary>
    internal static void BuyFromShop(BuildingSubtype subtype)
    {
        OpenShop();
        Press(Items<ShopSectionBuildings>().Single(i => GameScenes.Get<ShopButtonDataForBuilding>(i, "data").subtype == (int)subtype));
        GameScenes.Get<UIButtonBase>(Object.FindObjectOfType<PlaceAfterPurchaseHelper>(), "confirmButton").Press();
        EngineHost.Step(1f / 30f);
    }

    /// <summary>Presses the item, then lets a frame pass.</summary>
    internal static void Press(ShopItem item)
    {
        GameScenes.Get<UIButtonBase>(item, "button").Press();
        EngineHost.Step(1f / 30f);
    }

    private static JsonNode[] ServerElements(GameHost host)
    {
        lock (host.Server.State.Lock)
        {
            return host.Server.State.FindUser("aldric")["kingdom"].AsObject().Select(list => list.Value).OfType<JsonArray>().SelectMany(list => list).Select(e => e.DeepClone()).ToArray();
        }
    }

    private static int ServerAmber(GameHost host)
    {
        lock (host.Server.State.Lock)
        {
            return Json.GetInt(host.Server.State.FindUser("aldric")["resources"], "Amber");
        }
    }
}
