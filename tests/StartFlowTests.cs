using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The start of the game, from the first scene (as example/ builds it) to My
// Kingdom, against the server stand-in.
public class StartFlowTests
{
    // Terms, the splash sprites one after another, then the first load scene.
    [Fact]
    public void SplashLeadsToFirstLoad()
    {
        using var host = new GameHost();
        StartGame(null);

        host.RunUntil(() => Application.loadedLevelName == GameScenes.FirstLoad, 400);

        Assert.True(Time.time >= 6f, "two splashes of 3 s each");
        Assert.True(RalratiaManager.Instance.Terms.WereAccepted);
        Assert.True(LevelLoader.Instance.ComesFromStartScene);
        Assert.Empty(EngineHost.Exceptions);
    }

    // Without a stored user id the device's account is asked for, and the game reloads into the session.
    [Fact]
    public void FirstLoadValidatesTheDeviceAndStartsTheSession()
    {
        using var host = new GameHost();
        lock (host.Server.State.Lock)
        {
            host.Server.State.FindUser("torvald")["uuid"] = UnityToAndroid.getUUID();
        }
        StartGame(null);

        Play(host, () => Application.loadedLevelName == GameScenes.StartSession);

        Assert.Equal("torvald", DragonSessionInformation.Instance.UserId);
        Assert.True(LevelLoader.Instance.HasLoadedFirstLoadScene);
        Assert.Empty(EngineHost.Exceptions);
    }

    // The session the server starts becomes My Kingdom's loading data and picks the family's scenery.
    [Fact]
    public void SessionStartBuildsMyKingdomLoadingData()
    {
        using var host = new GameHost();
        StartGame("aldric");

        Play(host, () => Application.loadedLevelName == GameScenes.FamilyScenes[DragonFamily.Water]);

        LoadingDataForMyKingdom data = DragonLevelLoader.Instance.DataForMyKingdom;
        Assert.Equal(BuildingCount(host, "aldric"), data.townLoadingData.BuildingsData.Count);
        Assert.Equal(4200, data.myTownResources.GetAmount((int)ResourceType.Lumber));
        Assert.Equal(DragonFamily.Water, DragonGlobalParams.Instance.RiderFamily);
        Assert.Empty(EngineHost.Exceptions);
    }

    // A client older than the server's version is not let into the session.
    [Fact]
    public void OlderClientIsKeptOutOfTheSession()
    {
        using var host = new GameHost();
        GameScenes.Set(BuildConfig.Instance, "version", "1.9");
        host.Server.State.Seed["gameVersion"] = "1.10";
        StartGame("aldric");
        Play(host, () => Application.loadedLevelName == GameScenes.StartSession);
        Play(host, () => UnityEngine.Object.FindObjectsOfType<UIPopUp>().Any(p => p.IsVisible));
        UIButtonText store = GameScenes.Get<UIButtonText>(UnityEngine.Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible), "acceptButton");
        Assert.True(store.IsVisible);
        store.Press();
        EngineHost.RunUntil(() => false, 100);

        Assert.Equal(GameScenes.StartSession, Application.loadedLevelName);
        Assert.Null(DragonLevelLoader.Instance.DataForMyKingdom.townLoadingData);
        Assert.Empty(EngineHost.Exceptions);
    }

    // The signed-in network id belongs to another account; the player keeps that one.
    [Fact]
    public void SyncConflictIsOfferedAndResolved()
    {
        using var host = new GameHost();
        lock (host.Server.State.Lock)
        {
            host.Server.State.FindUser("aldric")["networkGamingId"] = new JsonObject { ["networkId"] = "g-aldric" };
        }
        StartGame("torvald");
        DragonSessionInformation.Instance.GameNetworkId.NetworkId = "g-aldric";

        Play(host, () => UnityEngine.Object.FindObjectOfType<UIMessageSyncConflict>() != null);
        UIMessageSyncConflict message = UnityEngine.Object.FindObjectOfType<UIMessageSyncConflict>();
        EngineHost.Step(1f / 30f);
        GameScenes.Get<UIButtonBase>(message, "cloudProfileButton").Press();
        Play(host, () => Application.loadedLevelName == GameScenes.FamilyScenes[DragonFamily.Water]);

        Assert.Equal("aldric", DragonSessionInformation.Instance.UserId);
        Assert.Equal(BuildingCount(host, "aldric"), DragonLevelLoader.Instance.DataForMyKingdom.townLoadingData.BuildingsData.Count);
    }

    // My Kingdom is built from the session: buildings placed, resources in the containers, HUD
    // counters (brightsteel's too, as the castle holds it).
    [Fact]
    public void MyKingdomIsBuiltFromTheSession()
    {
        using var host = new GameHost();
        StartGame("aldric");

        Play(host, () => MyKingdomManager.Instance != null && MyKingdomManager.Instance.IsTownLoaded);
        EngineHost.Step(1f / 30f);

        MyKingdomManager kingdom = MyKingdomManager.Instance;
        Assert.Equal(BuildingCount(host, "aldric"), kingdom.Buildings.Count);
        Assert.Equal(2, kingdom.MainBuilding.BasicBuildingInfo.Level);
        Assert.Equal(4200, kingdom.ResourceContainers.GetAmount((int)ResourceType.Lumber));
        Assert.Contains("Lumber 4200", GameScenes.HudResources());
        Assert.Contains("Brightsteel 120", GameScenes.HudResources());
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<UIPopUpBase>().Where(window => window.IsVisible).Select(window => window.name));
        Assert.Empty(EngineHost.Exceptions);
    }

    // After a scene change the locator answers with the live scene's objects, not the destroyed ones.
    [Fact]
    public void LocatorFollowsTheSceneChange()
    {
        using var host = new GameHost();
        StartGame("aldric");
        Play(host, () => MyKingdomManager.Instance != null && MyKingdomManager.Instance.IsTownLoaded);
        MyKingdomManager first = MyKingdomManager.Instance;
        ITransactionManager firstTransactions = Locator.Transactions;
        IUIForMyTown firstUI = Locator.UIForMyTown;

        LevelLoader.Instance.LoadMyTownAfterStartSession(LevelLoader.Instance.DataForMyTown);
        Play(host, () => MyKingdomManager.Instance != first && MyKingdomManager.Instance != null && MyKingdomManager.Instance.IsTownLoaded);

        Assert.NotSame(firstTransactions, Locator.Transactions);
        Assert.Same(UnityEngine.Object.FindObjectOfType<TransactionManager>(), Locator.Transactions);
        Assert.NotSame(firstUI, Locator.UIForMyTown);
        Assert.True((UnityEngine.Object)Locator.UIForMyTown != null);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>The first scene, with the scenes the flow loads; a user id stored on the device, if given.</summary>
    internal static void StartGame(string storedUserId)
    {
        GameScenes.RegisterScenes();
        GameScenes.CreateFirstScene();
        if (storedUserId != null)
        {
            DragonSessionInformation.Instance.SetUserId(storedUserId);
        }
    }

    /// <summary>From the first scene to the user's My Kingdom, shown with its HUD.</summary>
    internal static MyKingdomManager PlayToMyKingdom(GameHost host, string storedUserId)
    {
        StartGame(storedUserId);
        Play(host, () => MyKingdomManager.Instance != null && MyKingdomManager.Instance.IsTownLoaded);
        EngineHost.Step(1f / 30f);
        return MyKingdomManager.Instance;
    }

    /// <summary>Steps frames as the player would play them: Continue is tapped once it shows.</summary>
    internal static void Play(GameHost host, Func<bool> condition)
    {
        host.RunUntil(() =>
        {
            UIButtonBase button = GameScenes.ContinueButton;
            if (button != null && button.IsVisible)
            {
                button.Press();
            }
            return condition();
        }, 1000);
    }

    private static int BuildingCount(GameHost host, string userId)
    {
        JsonObject kingdom = host.Server.State.FindUser(userId)["kingdom"].AsObject();
        return new[] { "resourceContainerBuildingsData", "resourceProducerBuildingsData", "dragonNestsData", "armyBuildingsData", "armyUpgraderBuildingsData", "commonBuildingsData" }
            .Sum(list => kingdom[list] is JsonArray array ? array.Count : 0);
    }
}
