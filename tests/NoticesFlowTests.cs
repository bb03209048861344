/*
 * Seeds or feeds data for the user aldric, plays to My Kingdom, and checks what the screens show.
 * The first test stores two unshown defensive raids on the server, checks that the recent-attacks
 * window lists them with their honor summed, then reloads through a new session and checks that
 * the window is gone. The second test answers as the platform would with a gift, then checks the
 * pop-up, the HUD and the server's amber. Server state is read and written only while holding its
 * lock.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// What My Kingdom tells the player as it loads (the raids on the kingdom), and the
// platform's gift.
public class NoticesFlowTests
{
    [Fact]
    public void RecentAttacksAreShownOnceWhenMyKingdomLoads()
    {
        using var host = new GameHost();
        lock (host.Server.State.Lock)
        {
            // Unix seconds, so the seeded raids are one hour and one minute old.
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            host.Server.State.FindUser("aldric")["raidHistory"] = new JsonObject
            {
                ["defense"] = new JsonArray(Raid("Morwen", -15, now - 3600), Raid("Torvald", -6, now - 60))
            };
        }
        StartFlowTests.PlayToMyKingdom(host, "aldric");
        EngineHost.Step(1f / 30f);

        UIRecentEnemyAttacks window = UnityEngine.Object.FindObjectOfType<UIRecentEnemyAttacks>();
        Assert.True(window.IsVisible);
        // The window's total is the honor of both raids added: -15 + -6 = -21.
        Assert.Equal("-21", GameScenes.Get<UILabel>(window, "totalScoreLabel").Text);
        UIScrollList list = GameScenes.Get<UIScrollList>(window, "scrollList");
        // The newest raid comes first: Torvald at now-60 is listed before Morwen at now-3600.
        Assert.Equal(new[] { "Torvald", "Morwen" }, Enumerable.Range(0, list.Count).Select(i => GameScenes.Get<UILabel>(list.GetItem(i), "nameLabel").Text));

        // The next session (home again after a visit, or the game started anew) has nothing to tell.
        MyKingdomManager first = MyKingdomManager.Instance;
        LevelLoader.Instance.LoadStartSessionScene();
        // Waits for a manager other than the first, so the condition can't pass on the old scene.
        StartFlowTests.Play(host, () => MyKingdomManager.Instance != first && MyKingdomManager.Instance != null && MyKingdomManager.Instance.IsTownLoaded);
        EngineHost.Step(1f / 30f);
        // The second load finds no window object at all, not just a hidden one.
        Assert.Null(UnityEngine.Object.FindObjectOfType<UIRecentEnemyAttacks>());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void PlatformGiftIsStoredAndShown()
    {
        using var host = new GameHost();
        StartFlowTests.PlayToMyKingdom(host, "aldric");
        // Amber starts at 300; the gift adds 50, the amount checked at 195.
        Assert.Contains("Amber 300", GameScenes.HudResources());

        // The platform's answer to the gift request My Kingdom sent as it loaded.
        UnityToAndroid.HandGift("{\"giftId\": \"install-1\"}");
        UIRewardPopup popup = Locator.UIForMyTown.ServiceLocator.GetService<UIRewardPopup>();
        StartFlowTests.Play(host, () => popup.IsVisible);
        EngineHost.Step(1f / 30f);

        Assert.Contains("50", GameScenes.Get<UILabel>(popup, "descriptionLabel").Text);
        Assert.Contains("Amber 350", GameScenes.HudResources());
        lock (host.Server.State.Lock)
        {
            // 300 + 50: the server stored the gift as well as showing it.
            Assert.Equal(350, (int)host.Server.State.FindUser("aldric")["resources"]["Amber"]);
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    private static JsonObject Raid(string opponent, int honor, long time)
    {
        // Each raid starts as not yet notified, which is what lets the first load show it.
        return new JsonObject { ["opponentName"] = opponent, ["level"] = 3, ["riderFamily"] = "Fire", ["honor"] = honor, ["time"] = time, ["notified"] = false };
    }
}
