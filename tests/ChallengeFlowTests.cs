/*
 * Each test seeds the server's JSON state, under its lock, with a reward the user can already
 * claim: an achievement milestone, a quest or a daily mission. It then plays into the user's
 * kingdom, opens one window from its HUD button, presses the window's claim button and polls the
 * server until its Amber equals 300 plus that reward. After that it checks what the window shows
 * next and what the server recorded. AssertSecondClaimChangesNothing then presses the same button
 * again and expects no further change on the server or in the HUD. ServerAmber and Seed take the
 * same server lock as the assertions that read the user's JSON.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Talvania.Server;
using UnityEngine;
using Xunit;

// From example/'s start, the achievements, quests and daily missions windows show the
// player's challenges, and a reached reward claimed from them reaches the HUD and the server.
public class ChallengeFlowTests
{
    // The user has 300 amber; each reward is amber.
    private const string HATCHER = "{\"id\": \"HATCHER\", \"identifier\": \"ach_hatcher\", \"eventType\": \"Hatch\", \"milestones\": ["
        + "{\"mark\": 5, \"identifierGP\": \"gp1\", \"reward\": {\"type\": \"Amber\", \"amount\": 50}}, "
        + "{\"mark\": 10, \"identifierGP\": \"gp2\", \"reward\": {\"type\": \"Amber\", \"amount\": 100}}]}";

    /// <summary>
    /// The mission's target is 60 lumber and its reward is 25 amber; Seed sets collectedLumber to
    /// 60, so the window shows "60 / 60" and the claim takes the server from 300 to 325.
    /// </summary>
    private const string LUMBER_MISSION = "{\"identifier\": \"LUMBER_60\", \"category\": \"Collect\", \"type\": \"Lumber\", \"amount\": 60, \"state\": \"Acitve\", "
        + "\"milestone\": {\"mark\": 60, \"reward\": {\"type\": \"Amber\", \"amount\": 25}}}";

    [Fact]
    public void AchievementsWindowClaimsTheReachedMilestoneAndShowsTheNext()
    {
        using var host = new GameHost();
        Seed(host);
        StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        UIAchievement window = Open<UIAchievement>("achievementsButton");
        // Assert.Single proves the window built exactly one row, the one for the seeded
        // ach_hatcher progress.
        UIItemAchievement row = Assert.Single(GameScenes.Get<List<UIItemAchievement>>(window, "uiAchievements"));
        UIProgressAchievementInfo milestone = GameScenes.Get<UIProgressAchievementInfo>(row, "uIProgressContainer");
        UIClaimAchievementButton claim = GameScenes.Get<UIClaimAchievementButton>(GameScenes.Get<UIClaimAchievementInfo>(milestone, "uiClaimElement"), "claimBtn");
        // With progress 7, the mark of 5 is passed and the mark of 10 is not, so the claim offers
        // the first milestone's 50 amber.
        Assert.Equal(50, GameScenes.Get<ResourceAmount>(claim, "resourceAmount").amount);

        claim.Press();
        // The claim counts as applied once the server holds 300 + 50 = 350.
        host.RunUntil(() => ServerAmber(host) == 350, 300);

        // The answer's achievements rebuild the row: the next milestone, 7 of 10 hatched.
        UIInProgressAchievementInfo next = GameScenes.Get<UIInProgressAchievementInfo>(milestone, "uIInProgressElement");
        // The in-progress element may not be active right after the answer, so the test waits for
        // it before reading its label.
        host.RunUntil(() => next.gameObject.activeSelf, 30);
        Assert.Equal("7 / 10", GameScenes.Get<UILabel>(next, "progressBarLabel").Text);
        // The HUD must show the server's new total, not only the server.
        Assert.Contains("Amber 350", GameScenes.HudResources());
        AssertSecondClaimChangesNothing(host, claim, 350);
    }

    [Fact]
    public void QuestsWindowClaimsTheCompletedQuestAndShowsTheNext()
    {
        using var host = new GameHost();
        Seed(host);
        StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        UIQuests window = Open<UIQuests>("questsButton");
        UILabel quest = GameScenes.Get<UILabel>(window, "questLabel");
        UIButtonResources claim = GameScenes.Get<UIButtonResources>(window, "claimButton");
        // Q1 is the seeded quest in state "Complete", so it is the one offered first.
        Assert.Equal("QUEST_NAME_Q1", quest.LocalizationKey);

        claim.Press();
        // 300 + 20, the reward of Q1.
        host.RunUntil(() => ServerAmber(host) == 320, 300);

        // The label moves to Q2, whose seeded state is not "Complete", so its claim button is
        // hidden.
        Assert.Equal("QUEST_NAME_Q2", quest.LocalizationKey);
        Assert.False(claim.IsVisible);
        lock (host.Server.State.Lock)
        {
            Assert.Equal("Claimed", Json.GetString(Json.GetArray(Kingdom.User(host), "quests")[0], "state"));
        }
        AssertSecondClaimChangesNothing(host, claim, 320);
    }

    [Fact]
    public void DailyMissionsWindowShowsTheProgressAndClaimsTheCompletedMission()
    {
        using var host = new GameHost();
        Seed(host);
        StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        UIDailyMissions window = Open<UIDailyMissions>("dailyMissionsButton");
        UIButtonResources claim = GameScenes.Get<UIButtonResources>(window, "claimButton");
        Assert.Equal("DAILY_MISSION_NAME_LUMBER_60", GameScenes.Get<UILabel>(window, "missionLabel").LocalizationKey);
        // 60 collected of the mission's 60.
        Assert.Equal("60 / 60", GameScenes.Get<UILabel>(window, "progressLabel").Text);

        claim.Press();
        // 300 + 25, the mission's reward.
        host.RunUntil(() => ServerAmber(host) == 325, 300);

        Assert.False(claim.IsVisible);
        lock (host.Server.State.Lock)
        {
            Assert.Equal("Claimed", Json.GetString(Json.GetArray(Kingdom.User(host), "currentMission")[0], "state"));
        }
        AssertSecondClaimChangesNothing(host, claim, 325);
    }

    /// <summary>
    /// The user has reached the first of an achievement's two milestones, completed the first of
    /// two quests and collected today's mission's 60 lumber, as the server keeps them.
    /// </summary>
    private static void Seed(GameHost host)
    {
        lock (host.Server.State.Lock)
        {
            JsonObject user = Kingdom.User(host);
            // The achievement's definition goes into the shared game data; the user's entry below
            // refers to it only by identifier.
            Json.GetArray(host.Server.State.GameData, "achievementsData").Add(Json.Parse(HATCHER));
            Json.GetArray(user, "achievements").Add(Json.Parse("{\"identifier\": \"ach_hatcher\", \"progress\": 7, \"claimedMilestones\": []}"));
            Json.GetArray(user, "quests").Add(Json.Parse("{\"identifier\": \"Q1\", \"state\": \"Complete\", \"milestone\": {\"mark\": 1, \"reward\": {\"type\": \"Amber\", \"amount\": 20}}}"));
            Json.GetArray(user, "quests").Add(Json.Parse("{\"identifier\": \"Q2\", \"state\": \"Acitve\", \"milestone\": {\"mark\": 1, \"reward\": {\"type\": \"Amber\", \"amount\": 30}}}"));
            Json.GetArray(host.Server.State.GameData, "missionsData").Add(Json.Parse(LUMBER_MISSION));
            // The user's mission entry holds only its identifier; its target and reward come from
            // the LUMBER_60 entry added to missionsData.
            Json.GetArray(user, "currentMission").Add(new JsonObject { ["identifier"] = "LUMBER_60" });
            Json.GetObject(user, "missionCounters")["collectedLumber"] = 60;
        }
    }

    /// <summary>The window that the HUD's button opens.</summary>
    private static T Open<T>(string hudButton) where T : UIPopUpBase
    {
        GameScenes.Get<UIButtonBase>(Locator.UIForMyTown.Hud, hudButton).Press();
        // One engine step of 1/30 s lets the pressed button open the window before the service
        // locator is asked for it.
        EngineHost.Step(1f / 30f);
        T window = Locator.UIForMyTown.ServiceLocator.GetService<T>();
        Assert.True(window.IsVisible);
        return window;
    }

    /// <summary>A claimed reward is not offered again: pressing its claim gives nothing more.</summary>
    private static void AssertSecondClaimChangesNothing(GameHost host, UIButtonBase claim, int amber)
    {
        claim.Press();
        // The condition never holds, so RunUntil runs the whole bound of 30, which gives a second
        // claim time to reach the server.
        EngineHost.RunUntil(() => false, 30);
        Assert.Equal(amber, ServerAmber(host));
        Assert.Contains("Amber " + amber, GameScenes.HudResources());
        // Any exception the engine host recorded during the test fails it.
        Assert.Empty(EngineHost.Exceptions);
    }

    private static int ServerAmber(GameHost host)
    {
        lock (host.Server.State.Lock)
        {
            // Reads resources.Amber from the user's JSON under the server lock, the value each
            // claim test polls.
            return Json.GetInt(Json.GetObject(Kingdom.User(host), "resources"), "Amber");
        }
    }
}
