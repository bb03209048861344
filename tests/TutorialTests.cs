using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Job 4: the tutorial, from the start of a new device: its scenes in order, each step's panel and
// what the player does for it, the name and the rider chosen, and the account made at the end.
public class TutorialTests
{
    [Fact]
    public void NewDevicePlaysTheTutorialAndEndsInItsKingdom()
    {
        using var host = new GameHost();
        StartFlowTests.StartGame(null);

        PlayTheFirstKingdom(host);

        // The raid, then the kingdom back from it: the fairy's button goes on, a stray tap does not.
        TutorialStep raidWon = PlayToStep(host, "RaidWon");
        Assert.Equal("TUTORIAL_RAID_WON", FairyMessage());
        Tap(host);
        Assert.Same(raidWon, CurrentStep());
        PressFairyButton(host);
        PlayToStep(host, "EggStolen");
        PressFairyButton(host);
        PlayToStep(host, "GoToSinglePlayer");
        PressFairyButton(host);
        PlayToStep(host, "SinglePlayerSelectTroop");
        PressFairyButton(host);

        // The last kingdom: its end starts the session, which makes the account, named, with the rider.
        PlayToStep(host, "KingdomReady");
        PressFairyButton(host);
        StartFlowTests.Play(host, () => MyKingdomManager.Instance != null && MyKingdomManager.Instance.IsTownLoaded);
        EngineHost.Step(1f / 30f);
        Assert.Equal(GameScenes.FamilyScenes[DragonFamily.Earth], Application.loadedLevelName);
        JsonObject account;
        lock (host.Server.State.Lock)
        {
            account = host.Server.State.FindUser(DragonSessionInformation.Instance.UserId);
        }
        Assert.Equal("Rowena", (string)account["userName"]);
        Assert.Equal("Earth", (string)account["riderFamily"]);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<UIMessageFairy>(), message => GameScenes.Get<UILabel>(message, "messageLabel").LocalizationKey == "TUTORIAL_FINAL_FAIRY_MESSAGE");
        Assert.Empty(EngineHost.Exceptions);
    }

    // A tutorial left halfway goes on at its saved scene and manager, and asks again for the
    // name the closed game forgot.
    [Fact]
    public void TutorialLeftHalfwayResumesAtItsSavedScene()
    {
        using var host = new GameHost();
        StartFlowTests.StartGame(null);
        PlayTheFirstKingdom(host);
        PlayToStep(host, "RaidWon");
        PressFairyButton(host);
        PlayToStep(host, "EggStolen");
        PressFairyButton(host);
        PlayToStep(host, "GoToSinglePlayer");

        // The game is closed and started again; the device keeps what the game saved.
        EngineHost.Reset();
        ServerSettings.Instance.Domain = host.Server.Domain;
        ServerSettings.Instance.ChatServerURL = host.Server.ChatServerURL;
        StartFlowTests.StartGame(null);
        PlayToStep(host, "GoToSinglePlayer");

        // The builder kingdom (the one with a controller of managers), at its second manager.
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<TutorialControllerOfManagers>());
        Assert.Equal("Tutorial Go To Single Player", CurrentStep().transform.parent.name);
        Assert.True(UnityEngine.Object.FindObjectOfType<UIMessageLogin>().IsVisible);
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
        StartFlowTests.Play(host, () => UnityEngine.Object.FindObjectOfType<UIMessageSelectRider>() != null);
        EngineHost.Step(1f / 30f);
        UIMessageSelectRider riders = UnityEngine.Object.FindObjectOfType<UIMessageSelectRider>();
        GameScenes.Get<List<UIRiderButton>>(riders, "riderButtons").Single(r => r.family == DragonFamily.Earth).button.Press();
        GameScenes.Get<UIButtonBase>(GameScenes.Get<UISelectRider>(riders, "selectRider"), "okButton").Press();
        EngineHost.Step(1f / 30f);
        GameScenes.Get<UIButtonText>(UnityEngine.Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible), "acceptButton").Press();

        // The way to the raid: a stray tap does not end the step; the raid window's button does.
        TutorialStep goToRaid = PlayToStep(host, "GoToRaid");
        Assert.Equal("TUTORIAL_GO_TO_RAID", FairyMessage());
        Tap(host);
        Assert.Same(goToRaid, CurrentStep());
        UIRaidPvP raidPvP = UnityEngine.Object.FindObjectOfType<UIGoToRaidWindow>().GetComponentInChildren<UIRaidPvP>();
        GameScenes.Get<UIButtonBase>(raidPvP, "findMatchButton").Press();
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
