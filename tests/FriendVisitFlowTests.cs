using System.Linq;
using System.Text.Json.Nodes;
using Talvania.Server;
using UnityEngine;
using Xunit;

// A friend's kingdom is visited from a row of the leaderboards, and the player comes home.
public class FriendVisitFlowTests
{
    [Fact]
    public void FriendWithADragonIsVisitedFromTheLeaderboardsAndThePlayerComesHome()
    {
        using var host = new GameHost();
        lock (host.Server.State.Lock)
        {
            // Morwen's kingdom also holds a rock, a creature and a building going up.
            JsonObject kingdom = Json.GetObject(host.Server.State.FindUser("morwen"), "kingdom");
            JsonObject newKingdom = Json.GetObject(Json.GetObject(host.Server.State.Seed, "newUser"), "kingdom");
            foreach (string list in new[] { "staticObstaclesLoadingData", "movingObstaclesLoadingData" })
            {
                // A JsonNode can belong to only one parent, so the seed's obstacle lists are
                // deep-cloned rather than moved; both kingdoms keep their own copies.
                kingdom[list] = newKingdom[list].DeepClone();
            }
            // A single element under construction, which the assertion on
            // BuildingsUnderConstruction expects to be the only one.
            kingdom["elementsUnderConstructionData"] = new JsonArray(new JsonObject { ["id"] = "morwen-breedingTunnel1", ["subtype"] = "BreedingTunnel", ["lowestTile"] = new JsonObject { ["row"] = 4, ["column"] = 26 } });
        }
        StartFlowTests.PlayToMyKingdom(host, "aldric");

        // The players' tab of the leaderboards, then Visit on Morwen's row.
        UILeaderboards leaderboards = OpenLeaderboards(host);
        // The second tab view is the players' tab; one frame lets its rows appear before the name
        // search.
        GameScenes.Get<UIButtonBase>(leaderboards.GetComponentsInChildren<UITabView>()[1], "button").Press();
        EngineHost.Step(1f / 30f);
        UIRankingPlayerListItem morwen = Object.FindObjectsOfType<UIRankingPlayerListItem>().Single(row => GameScenes.Get<UILabel>(row, "nameLabel").Text == "Morwen");
        GameScenes.Get<UIButtonBase>(morwen, "visitButton").Press();
        // Frames run until the friend kingdom manager exists and reports its town loaded; an extra
        // frame lets its objects settle.
        StartFlowTests.Play(host, () => FriendKingdomManager.Instance != null && FriendKingdomManager.Instance.IsTownLoaded);
        EngineHost.Step(1f / 30f);

        Assert.Equal(DragonFamily.Earth, DragonLevelLoader.Instance.CurrentLevelDragonFamily);
        Assert.Contains(FriendKingdomManager.Instance.Buildings, building => building.ElementID == "morwen-castle");
        Assert.NotNull(FriendKingdomManager.Instance.SlowFindElementInfoById("rock1"));
        Assert.Equal("morwen-breedingTunnel1", Assert.Single(FriendKingdomManager.Instance.BuildingsUnderConstruction).ElementID);
        Assert.Single(Object.FindObjectsOfType<MovingObstacleAtFriendKingdom>());
        DragonAtFriendKingdom dragon = Assert.Single(Object.FindObjectsOfType<DragonAtFriendKingdom>());
        // The single visible dragon must carry Morwen's server id and subtype, so the friend scene
        // builds dragons from the server's data.
        Assert.Equal(("morwen-drake-0000d1", DragonSubtype.Drake), (dragon.Id, dragon.Subtype));
        Assert.Equal(8, Object.FindObjectsOfType<TroopAtTownBase>().Count(troop => troop.Subtype == (int)TroopSubtype.Paladin));
        HudVisitTown hud = Object.FindObjectOfType<HudVisitTown>();
        Assert.Equal("Morwen", GameScenes.Get<UILabel>(hud, "riderNameLabel").Text);

        GameScenes.Get<UIButtonBase>(hud, "backButton").Press();
        // Coming back is complete only when the player's own kingdom manager is loaded again.
        StartFlowTests.Play(host, () => MyKingdomManager.Instance != null && MyKingdomManager.Instance.IsTownLoaded);
        EngineHost.Step(1f / 30f);

        // Reopening works only if the home HUD and its leaderboards service were rebuilt after the
        // visit.
        Assert.True(OpenLeaderboards(host).IsVisible);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>Presses the HUD's leaderboards button; the window of the live scene, once the rankings have come.</summary>
    private static UILeaderboards OpenLeaderboards(GameHost host)
    {
        Object.FindObjectOfType<HudMyKingdom>().GetComponentInChildren<UILeaderboardButton>().Press();
        UILeaderboards leaderboards = Object.FindObjectOfType<UILeaderboards>();
        // The window is returned only after the leaderboards service stops loading, failing the
        // test after 300 frames.
        host.RunUntil(() => !GameScenes.Get<LeaderboardsService>(leaderboards, "leaderboardService").isLoadingService, 300);
        return leaderboards;
    }
}
