using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The tutorial, from the start of a new device: its scenes in order, each step's panel and
// what the player does for it (the raid window, the raid's and the single player level's steps),
// the name and the rider chosen, and the account made at the end.
public class TutorialTests
{
    [Fact]
    public void NewDevicePlaysTheTutorialAndEndsInItsKingdom()
    {
        using var host = new GameHost();
        StartFlowTests.StartGame(null);

        PlayTheFirstKingdom(host);
        PlayTheRaid(host);

        // The kingdom back from the raid.
        PlayToStep(host, "EggStolen");
        PressFairyButton(host);
        PlayToStep(host, "GoToSinglePlayer");
        PressFairyButton(host);

        PlayTheSinglePlayerLevel(host);

        // The last kingdom: its end starts the session, which makes the account, named, with the rider.
        JsonObject account = PlayTheLastKingdom(host);
        Assert.Equal(GameScenes.FamilyScenes[DragonFamily.Earth], Application.loadedLevelName);
        Assert.Equal("Rowena", (string)account["userName"]);
        Assert.Equal("Earth", (string)account["riderFamily"]);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<UIMessageFairy>(), message => GameScenes.Get<UILabel>(message, "messageLabel").LocalizationKey == "TUTORIAL_FINAL_FAIRY_MESSAGE");
        Assert.Empty(EngineHost.Exceptions);
    }

    // A tutorial left in the single player level goes on there with the kingdom it saved, asks
    // again for the name the closed game forgot, and makes the account with the rider picked and
    // the resources saved.
    [Fact]
    public void TutorialLeftHalfwayResumesAtItsSavedScene()
    {
        using var host = new GameHost();
        StartFlowTests.StartGame(null);
        PlayTheFirstKingdom(host);
        PlayTheRaid(host);
        PlayToStep(host, "EggStolen");
        PressFairyButton(host);
        PlayToStep(host, "GoToSinglePlayer");
        PressFairyButton(host);
        PlayToStep(host, "SinglePlayerSelectTroop");

        // The game is closed and started again; the device keeps what the game saved.
        EngineHost.Reset();
        ServerSettings.Instance.Domain = host.Server.Domain;
        ServerSettings.Instance.ChatServerURL = host.Server.ChatServerURL;
        StartFlowTests.StartGame(null);
        PlayTheSinglePlayerLevel(host);
        PlayToStep(host, "KingdomReady");
        UIMessageLogin login = UnityEngine.Object.FindObjectOfType<UIMessageLogin>();
        Assert.True(login.IsVisible);
        Type(login, "Rowena");
        GameScenes.Get<UIButtonBase>(login, "continueButton").Press();

        JsonObject account = PlayTheLastKingdom(host);
        Assert.Equal("Earth", (string)account["riderFamily"]);
        Assert.Equal(1000, (int)account["resources"]["Lumber"]);
        Assert.Equal(1000, (int)account["resources"]["Iron"]);
        Assert.Empty(EngineHost.Exceptions);
    }

    #region The player

    /// <summary>
    /// The first tutorial kingdom, from the start of the game to the raid: the welcome, the name,
    /// the rider and the raid window's button.
    /// </summary>
    private static void PlayTheFirstKingdom(GameHost host)
    {
        // The first tutorial kingdom: the fairy welcomes the player, who taps on.
        PlayToStep(host, "Welcome");
        Assert.Equal("TUTORIAL_WELCOME", FairyMessage());

        // The name's window: a cursed name is refused, a good one taken.
        UIMessageLogin login = UnityEngine.Object.FindObjectOfType<UIMessageLogin>();
        Assert.True(login.IsVisible);
        UIButtonBase nameContinue = GameScenes.Get<UIButtonBase>(login, "continueButton");
        Type(login, "Admin Bob");
        nameContinue.Press();
        Assert.True(login.IsVisible);
        Assert.Equal("LOGIN_TOOLTIP_ALREADYEXISTS", GameScenes.Get<UILabel>(login, "tooltipLabel").Text);
        Type(login, "Rowena");
        nameContinue.Press();
        Assert.False(login.IsVisible);
        Tap(host);
        PlayToStep(host, "NameMessage");
        Tap(host);

        // The rider: one is picked in the rider's window and confirmed.
        PlayToStep(host, "SelectRider");
        StartFlowTests.Play(host, () => UnityEngine.Object.FindObjectOfType<UIMessageSelectRider>()?.IsVisible == true);
        EngineHost.Step(1f / 30f);
        UIMessageSelectRider riders = UnityEngine.Object.FindObjectOfType<UIMessageSelectRider>();
        GameScenes.Get<List<UIRiderButton>>(riders, "riderButtons").Single(r => r.family == DragonFamily.Earth).button.Press();
        GameScenes.Get<UIButtonBase>(GameScenes.Get<UISelectRider>(riders, "selectRider"), "okButton").Press();
        EngineHost.Step(1f / 30f);
        GameScenes.Get<UIButtonText>(UnityEngine.Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible), "acceptButton").Press();

        // The way to the raid: a stray tap does not end the step. The HUD's attack button opens
        // the raid window (the kingdom has the tutorial's drake, selected for raids); the fairy's
        // button ends the step, which names the window's map after the tutorial's level; the
        // window's find-match button starts the raid.
        TutorialStep goToRaid = PlayToStep(host, "GoToRaid");
        Assert.Equal("TUTORIAL_GO_TO_RAID", FairyMessage());
        Tap(host);
        Assert.Same(goToRaid, CurrentStep());
        GameScenes.Get<UIButtonBase>(Locator.UIForMyTown.Hud, "attackButton").Press();
        UIGoToRaidWindow window = Locator.UIForMyTown.ServiceLocator.GetService<UIGoToRaidWindow>();
        Assert.True(window.IsVisible);
        PressFairyButton(host);
        EngineHost.RunUntil(() => false, 4, 1f / 30f);
        Assert.Equal("Gnome Meadow", GameScenes.Get<UILabel>(window.GetComponentInChildren<UIMapInformation>(), "nameLabel").Text);
        GameScenes.Get<UIButtonBase>(window.GetComponentInChildren<UIRaidPvP>(), "findMatchButton").Press();
    }

    /// <summary>
    /// The tutorial's raid: the player deploys the kingdom's drake and rides it, the tutorial
    /// steers it to the iron depot, the player casts its spell, and the fairy's button (a stray tap
    /// does not) leads back to the kingdom.
    /// </summary>
    private static void PlayTheRaid(GameHost host)
    {
        PlayToStep(host, "DeployDragon");
        Assert.Equal(TutorialInformation.Instance.InitialDragonSubType, DragonLevelLoader.Instance.DragonDataForRaid.dragons.Single().subtype);
        PressUnit<UIHudDragonUnit>("UnitDragon-Drake");
        TapFloor(new Vector3(63, 0, 30));
        PlayToStep(host, "RideDragon");
        PressUnit<UIHudDragonUnit>("UnitDragon-Drake");
        PlayToStep(host, "DragonMove");
        DragonAtEnemyKingdom dragon = EnemyKingdomManager.Instance.SelectedDragon;
        Assert.True(EnemyKingdomManager.Instance.IsInDragonManualMode);
        PlayToStep(host, "FlameStrike");
        Assert.True(Vector3.Distance(dragon.FloorPosition, new Vector3(48, 0, 30)) <= 3.5f, "the drake is over the iron depot");
        Input.PressKey(KeyCode.Alpha2);
        EngineHost.Step(1f / 30f);
        Input.ReleaseKey(KeyCode.Alpha2);
        TutorialStep raidWon = PlayToStep(host, "RaidWon");
        Assert.Equal("TUTORIAL_RAID_WON", FairyMessage());
        Tap(host);
        Assert.Same(raidWon, CurrentStep());
        PressFairyButton(host);
    }

    /// <summary>
    /// The single player level: its settings add a second drake and the tutorial's troops to the
    /// kingdom's drake; the player picks, places the troops, then a drake, and returns.
    /// </summary>
    private static void PlayTheSinglePlayerLevel(GameHost host)
    {
        PlayToStep(host, "SinglePlayerSelectTroop");
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<UIHudDragonUnit>().Count(u => u.name == "UnitDragon-Drake"));
        PressFairyButton(host);
        PlayToStep(host, "SinglePlayerSpawnTroops");
        SpawnableUnitInfo pikemen = PressUnit<UIHudTroopUnit>("UnitTroop-Pikeman");
        Assert.Equal(3, pikemen.AvailableUnitCount);
        TapFloor(new Vector3(9, 0, 9));
        TapFloor(new Vector3(9, 0, 12));
        Assert.Equal("SinglePlayerSpawnTroops", CurrentStep().name);
        TapFloor(new Vector3(12, 0, 9));
        PlayToStep(host, "SinglePlayerSpawnDragon");
        PressUnit<UIHudDragonUnit>("UnitDragon-Drake");
        TapFloor(new Vector3(57, 0, 27));
        PlayToStep(host, "SinglePlayerPressButtonDragon");
        PressFairyButton(host);
        PlayToStep(host, "SinglePlayerReturn");
        Assert.Equal("TUTORIAL_SINGLE_PLAYER_RETURN", FairyMessage());
        PressFairyButton(host);
    }

    /// <summary>The last kingdom's button, on to My Kingdom; the account the session made.</summary>
    private static JsonObject PlayTheLastKingdom(GameHost host)
    {
        PlayToStep(host, "KingdomReady");
        PressFairyButton(host);
        StartFlowTests.Play(host, () => MyKingdomManager.Instance != null && MyKingdomManager.Instance.IsTownLoaded);
        EngineHost.Step(1f / 30f);
        lock (host.Server.State.Lock)
        {
            return host.Server.State.FindUser(DragonSessionInformation.Instance.UserId);
        }
    }

    /// <summary>Plays until the step is the one running, and a frame more for its panel.</summary>
    private static TutorialStep PlayToStep(GameHost host, string stepName)
    {
        StartFlowTests.Play(host, () => CurrentStep()?.name == stepName);
        EngineHost.Step(1f / 30f);
        return CurrentStep();
    }

    private static TutorialStep CurrentStep()
    {
        return UnityEngine.Object.FindObjectsOfType<TutorialStep>().FirstOrDefault(step => step.gameObject.activeInHierarchy);
    }

    private static string FairyMessage()
    {
        UILabel label = GameScenes.Get<UILabel>(UnityEngine.Object.FindObjectOfType<UITutorial>(), "fairyMessage");
        return label.gameObject.activeSelf ? label.Text : null;
    }

    /// <summary>The player types the name into the window's field.</summary>
    private static void Type(UIMessageLogin login, string name)
    {
        UITextField field = GameScenes.Get<UITextField>(login, "nameField");
        int insertionPoint = name.Length;
        field.SetInputText(name, ref insertionPoint);
    }

    private static void PressFairyButton(GameHost host)
    {
        GameScenes.Get<UIButtonBase>(UnityEngine.Object.FindObjectOfType<UITutorial>(), "fairyMessageButton").Press();
        EngineHost.Step(1f / 30f);
    }

    /// <summary>The player presses a unit of the raid's attack bar; the bar's selected unit.</summary>
    private static SpawnableUnitInfo PressUnit<T>(string name) where T : UIHudAttackUnit
    {
        T unit = UnityEngine.Object.FindObjectsOfType<T>().First(u => u.name == name);
        GameScenes.Get<UIButtonBase>(unit, "button").Press();
        return UIHudAttackUnitsBar.Instance.Selected;
    }

    /// <summary>A finger taps the screen where the raid's camera sees the point of the floor.</summary>
    private static void TapFloor(Vector3 floorPoint)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(floorPoint);
        Input.SetTouches(new Touch(0, new Vector2(screen.x, screen.y), TouchPhase.Began));
        EngineHost.Step(1f / 30f);
        Input.SetTouches();
        EngineHost.Step(1f / 30f);
        EngineHost.Step(1f / 30f);
    }

    /// <summary>A finger put on the screen and lifted.</summary>
    private static void Tap(GameHost host)
    {
        Input.SetTouches(new Touch(0, new Vector2(100, 100), TouchPhase.Began));
        EngineHost.Step(1f / 30f);
        Input.SetTouches();
        EngineHost.Step(1f / 30f);
    }

    #endregion
}
