using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using Talvania.Server;
using UnityEngine;
using Xunit;

// The dragon den, breeding and eggs, and riders, reported to the server stand-in.
public class DragonTests
{
    // The player's dragons (the server's ids end in hex digits, as the local notifications read them).
    private const string DRAKE_1 = "aldric-drake-0000d1";
    private const string DRAKE_2 = "aldric-drake-0000d2";
    private const string DRAKE_3 = "aldric-drake-0000d3";
    private const string WYVERN_1 = "aldric-wyvern-0000e1";
    private const string WYVERN_2 = "aldric-wyvern-0000e2";

    // From the den's window, opened from the den's contextual bar, a dragon is selected
    // for raids and another taken off the active bar, one healed at once; from the buttons a tap on
    // a card brings in, one is levelled up in the dragon window, one evolved with two others as
    // materials (the den then lists the dragons left) and one sacrificed; the server gets each change.
    [Fact]
    public void DenSelectsHealsLevelsUpEvolvesAndSacrificesDragons()
    {
        using var host = new GameHost();
        MyKingdomFlowTests.AddBuildings(host, ("DragonDen", "dragonDen-0000a4", 28, 5));
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        DragonLoadingDataList dragons = kingdom.DragonInstanceDescriptions;
        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-dragonDen-0000a4", UIWrapper.Instance.GetDragonDenButtonType());
        UIDragonDen den = Locator.UIForMyTown.ServiceLocator.GetService<UIDragonDen>();

        GameScenes.Get<UIButtonBase>(GameScenes.Get<UIDragonDenActionButtons>(Card(den, WYVERN_1), "dragonDenActionButtons"), "selectButton").Press();
        GameScenes.Get<UIButtonBase[]>(den.GetComponentsInChildren<UIActiveDragon>().Single(s => s.DragonData != null && s.DragonData.Id == DRAKE_2), "removeButtons")[0].Press();
        GameScenes.Get<UIButtonBase>(Card(den, DRAKE_3), "dragonDenButtonFinishHealing").Press();
        EngineHost.Step(0.1f);
        DragonKingdom.PopUpAccept().Press();
        CardButton(den, DRAKE_2, "dragonDenButtonLevelUp").Press();
        UIDragonInfo dragonWindow = Locator.UIForMyTown.ServiceLocator.GetService<UIDragonInfo>();
        Assert.True(dragonWindow.IsVisible);
        EngineHost.Step(0.1f);
        DragonKingdom.LevelUpButton(dragonWindow).Press();
        Assert.Equal(2, dragons.GetLoadingData(DRAKE_2).Level);
        CardButton(den, DRAKE_1, "dragonDenButtonEvolve").Press();
        UIDragonEvolutionWindow evolution = Locator.UIForMyTown.ServiceLocator.GetService<UIDragonEvolutionWindow>();
        EngineHost.Step(0.1f);
        foreach (UIDragonEvolutionItem material in evolution.GetComponentsInChildren<UIDragonEvolutionItem>())
        {
            GameScenes.Get<UIButtonBase>(material, "dragonButton").Press();
        }
        GameScenes.Get<UIButtonBase>(evolution, "evolveButton").Press();
        EngineHost.Step(0.1f);
        Assert.Equal(new[] { DRAKE_1, WYVERN_1, WYVERN_2 }, den.GetComponentsInChildren<UIDragonDenItemButton>().Select(c => c.DragonLoadingData.Id));
        CardButton(den, WYVERN_2, "dragonDenButtonSacrifice").Press();
        EngineHost.Step(0.1f);
        DragonKingdom.PopUpAccept().Press();

        Assert.Equal(new[] { DRAKE_1, WYVERN_1 }, dragons.Datas.Select(d => d.Id));
        Assert.Equal(DragonType.Uncommon, dragons.GetLoadingData(DRAKE_1).CurrentType);
        Assert.Equal(40 - 10 + 25, kingdom.ResourceContainers.GetAmount((int)ResourceType.Essence));
        Kingdom.Report(host);
        Assert.Equal(new[] { 29, 30, 32, 33, 48, 31 }, DragonKingdom.LoggedTypes(host));
        lock (host.Server.State.Lock)
        {
            Assert.Equal(WYVERN_1, (string)Json.GetArray(Kingdom.User(host), "transactionLog")[0]["dragonId"]);
            Assert.Equal(1, Json.GetInt(Json.GetObject(Kingdom.User(host), "missionCounters"), "sacrificedDragons"));
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    // Two dragons are bred from the breeding tunnel's window: the server picks the egg,
    // which goes to the free nest, is paid for and starts both parents' cooldowns; hatched from
    // the nest's bar, the new dragon joins the player's dragons and the raid team, and the hatch is
    // reported.
    [Fact]
    public void DragonsAreBredAndTheEggHatches()
    {
        using var host = new GameHost();
        MyKingdomFlowTests.AddBuildings(host, ("BreedingTunnel", "breedingTunnel-0000a2", 5, 5));
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        PlaceableDragonNest nest = kingdom.DragonNests.Single();

        MyKingdomFlowTests.TapAndPress(kingdom, "aldric-breedingTunnel-0000a2", UIWrapper.Instance.GetBreedButtonType());
        UIDragonBreeding window = Locator.UIForMyTown.ServiceLocator.GetService<UIDragonBreeding>();
        UIBreedingTunnelPrincipalWindow principal = GameScenes.Get<UIBreedingTunnelPrincipalWindow>(window, "principalState");
        foreach ((string slot, string dragon) in new[] { ("dragon1Container", DRAKE_1), ("dragon2Container", DRAKE_2) })
        {
            GameScenes.Get<UIButtonBase>(GameScenes.Get<UIDragonInfoListContainer>(principal, slot), "selectButton").Press();
            EngineHost.Step(0.1f);
            GameScenes.Get<UIButtonBase>(Object.FindObjectsOfType<UIDragonInfoListItem>().Single(i => i.BreedingData.dragonId == dragon), "button").Press();
        }
        GameScenes.Get<UIButtonBase>(principal, "breedButton").Press();
        host.RunUntil(() => nest.HasAnEgg, 300);

        Assert.Equal(DragonType.Common, nest.EggType);
        Assert.Equal(4200 - 400, kingdom.ResourceContainers.GetAmount((int)ResourceType.Lumber));
        Assert.True(new DragonBreeder().DragonIsInCooldown(DRAKE_1) && new DragonBreeder().DragonIsInCooldown(DRAKE_2));
        lock (host.Server.State.Lock)
        {
            Assert.Equal("Common", (string)Kingdom.ServerKingdomElements(host).Single(e => (string)e["id"] == nest.BasicInfo.ElementID)["egg"]["type"]);
        }

        int amber = kingdom.ResourceContainers.GetAmount((int)ResourceType.Amber);
        bool hatchReported = false;
        ((TransactionManager)Locator.Transactions).SucceededReportDelegate += () => hatchReported = true;
        MyKingdomFlowTests.TapAndPress(kingdom, nest.BasicInfo.ElementID, UIWrapper.Instance.GetEggHatchButtonType());
        Assert.True(kingdom.ResourceContainers.GetAmount((int)ResourceType.Amber) < amber);
        host.RunUntil(() => hatchReported, 300);
        DragonLoadingData hatched = kingdom.DragonInstanceDescriptions.Datas.Last();
        Assert.Equal(6, kingdom.DragonInstanceDescriptions.Datas.Count);
        Assert.Equal(DragonSubtype.Drake, hatched.Subtype);
        Assert.True(hatched.IsSelectedForRaid);
        Assert.True(Locator.UIForMyTown.ServiceLocator.GetService<UIDragonInfo>().IsVisible);
        Kingdom.Report(host);
        Assert.Equal(new[] { 11, 29 }, DragonKingdom.LoggedTypes(host).TakeLast(2));
        lock (host.Server.State.Lock)
        {
            Assert.Equal(hatched.Id, (string)Json.GetArray(Kingdom.User(host), "transactionLog").Last()["dragonId"]);
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    // The rider is switched from the HUD's rider window, which offers the four families:
    // one is picked, the switch confirmed and paid in amber, and the server keeps the new family.
    [Fact]
    public void RiderIsSwitchedAndPaid()
    {
        using var host = new GameHost();
        lock (host.Server.State.Lock)
        {
            Kingdom.User(host)["resources"]["Amber"] = 600;
        }
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);

        GameScenes.Get<UIButtonBase>(GameScenes.Get<HudRiderIndicator>(Locator.UIForMyTown.Hud, "hudRiderIndicator"), "actionButton").Press();
        UIMessageSelectRider window = Locator.UIForMyTown.ServiceLocator.GetService<UIMessageSelectRider>();
        List<UIRiderButton> riders = GameScenes.Get<List<UIRiderButton>>(window, "riderButtons");
        Assert.True(window.IsVisible);
        Assert.Equal(new[] { DragonFamily.Fire, DragonFamily.Water, DragonFamily.Earth, DragonFamily.Air }, riders.Where(r => r.gameObject.activeInHierarchy).Select(r => r.family));
        EngineHost.Step(0.1f);
        riders.Single(r => r.family == DragonFamily.Earth).button.Press();
        GameScenes.Get<UIButtonBase>(GameScenes.Get<UISwitchRider>(window, "switchRider"), "switchButton").Press();
        EngineHost.Step(0.1f);
        DragonKingdom.PopUpAccept().Press();

        Assert.Equal(DragonFamily.Earth, DragonGlobalParams.Instance.RiderFamily);
        Assert.Equal(100, kingdom.ResourceContainers.GetAmount((int)ResourceType.Amber));
        host.RunUntil(() =>
        {
            lock (host.Server.State.Lock)
            {
                return (string)Kingdom.User(host)["riderFamily"] == "Earth";
            }
        }, 300);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>The den's card of the dragon.</summary>
    private static UIDragonDenItemButton Card(UIDragonDen den, string dragonId)
    {
        return den.GetComponentsInChildren<UIDragonDenItemButton>().Single(c => c.DragonLoadingData.Id == dragonId);
    }

    /// <summary>A button of the dragon's card, tapped to bring in its buttons panel.</summary>
    private static UIButtonBase CardButton(UIDragonDen den, string dragonId, string button)
    {
        GameScenes.Get<UIButtonBase>(Card(den, dragonId), "dragonButton").Press();
        EngineHost.Step(0.1f);
        return GameScenes.Get<UIButtonBase>(Card(den, dragonId), button);
    }
}

/// <summary>
/// The kingdom world of these tests (Kingdom, in KingdomTests) with what the dragon jobs add to the
/// scene: a breeding tunnel, the egg the nests show, the contextual bar of a selected building, the
/// dragon window and the message pop-up.
/// </summary>
internal static class DragonKingdom
{
    /// <summary>
    /// The kingdom with a breeding tunnel, which the server keeps too, selected as the player
    /// selects it to breed.
    /// </summary>
    public static MyKingdomManager LoadWithTunnel(GameHost host)
    {
        lock (host.Server.State.Lock)
        {
            ((JsonArray)Kingdom.User(host)["kingdom"]["commonBuildingsData"]).Add(new JsonObject
            {
                ["id"] = "aldric-breedingTunnel1", ["subtype"] = "BreedingTunnel", ["level"] = 1,
                ["lowestTile"] = new JsonObject { ["row"] = 5, ["column"] = 5 }
            });
        }
        // The scene's egg, which the nests show copies of.
        Kingdom.Create<DragonEgg>("Common egg", egg => Kingdom.Set(egg, "type", DragonType.Common));
        MyKingdomManager kingdom = Kingdom.Load(host);
        // What a selected building shows: its contextual bar, with no buttons here.
        Kingdom.Create<DragonUIWrapper>("UI wrapper");
        Kingdom.Set(Locator.UIForMyTown.Hud, "contextualBar", Kingdom.Create<MyKingdomContextualBar>("Contextual bar", bar => Kingdom.Set(bar, "buttonsInfo", new MyKingdomContextualBar.DragonButtonInformation[0])));
        kingdom.DragonNests.Single().BasicInfo.gameObject.AddComponent<AudioSource>();
        kingdom.TownEditionHelper.SelectElement(kingdom.Buildings.Select(b => b.ElementBehaviour).OfType<PlaceableBreedingTunnel>().Single());
        return kingdom;
    }

    /// <summary>The kingdom's dragon window (information, level-up, new-born), as the UI's windows give it.</summary>
    public static UIDragonInfo DragonWindow()
    {
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        UIDragonInfo prefab = Child<UIDragonInfo>(prefabs.transform, "Dragon info");
        foreach (string label in new[] { "titleLabel", "levelLabel", "hitPointsLabel", "fireBreathLabel" })
        {
            Kingdom.Set(prefab, label, Child<UILabel>(prefab.transform, label));
        }
        Kingdom.Set(prefab, "levelUpButton", Child<UIButtonBase>(prefab.transform, "levelUpButton"));
        IServiceLocator windows = Locator.UIForMyTown.ServiceLocator;
        Kingdom.Set(windows, "DragonInfo", prefab);
        windows.Initialize(((Component)Locator.UIForMyTown).transform);
        return windows.GetService<UIDragonInfo>();
    }

    public static UIButtonBase LevelUpButton(UIDragonInfo window)
    {
        return (UIButtonBase)typeof(UIDragonInfo).GetField("levelUpButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
    }

    private static T Child<T>(Transform parent, string name) where T : Component
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        return child.AddComponent<T>();
    }

    public static int[] LoggedTypes(GameHost host)
    {
        lock (host.Server.State.Lock)
        {
            return (Json.GetArray(Kingdom.User(host), "transactionLog") ?? new JsonArray()).Select(t => (int)t["type"]).ToArray();
        }
    }

    /// <summary>The scene's messages, which the game's pop-ups show.</summary>
    public static void CreateMessages()
    {
        Kingdom.Create<CommonMessages>("Messages");
    }

    /// <summary>The accept button of the message pop-up the game shows.</summary>
    public static UIButtonText PopUpAccept()
    {
        UIPopUp popUp = UnityEngine.Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible);
        return Kingdom.Field(popUp, "acceptButton") as UIButtonText;
    }
}
