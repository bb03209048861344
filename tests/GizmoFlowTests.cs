/*
 * Seeds Aldric's two nests with hatching eggs and two received heater gifts, uses each heater from
 * the guild oracle's gizmos window, and checks the speed-up in game time and what the server
 * records. The window is reopened through ShowGizmos after each use, so each call reflects the
 * gift list the client currently holds.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// Gizmos received from guild mates heat the eggs of the player's nests.
public class GizmoFlowTests
{
    private const string NEST_1 = "aldric-dragonNest-0000a1";
    private const string NEST_2 = "aldric-dragonNest-0000a2";
    private const string ORACLE = "aldric-guildOracle-0000a3";

    // A standard and a miniature heater from the gizmos window go to two nests with eggs (a tap on
    // another building is refused first): each egg hatches three or two times as fast, the server
    // gets both heater transactions and the gifts leave the list.
    [Fact]
    public void ReceivedHeatersHeatTheEggsOfTwoNests()
    {
        using var host = new GameHost();
        lock (host.Server.State.Lock)
        {
            JsonObject user = host.Server.State.FindUser("aldric");
            user["gizmos"] = new JsonArray
            {
                new JsonObject { ["id"] = "gift-1", ["gizmo"] = "gizmo-standard-egg-heater", ["sender"] = "Morwen" },
                new JsonObject { ["id"] = "gift-2", ["gizmo"] = "gizmo-miniature-egg-heater", ["sender"] = "Morwen" }
            };
            // The seeded kingdom already holds NEST_1; only the second nest is added here.
            JsonArray nests = (JsonArray)user["kingdom"]["dragonNestsData"];
            nests.Add(new JsonObject { ["id"] = NEST_2, ["subtype"] = "DragonNest", ["level"] = 1, ["lowestTile"] = new JsonObject { ["row"] = 18, ["column"] = 24 } });
            // Both nests get an egg and an active one-hour hatch gate, so either can take a
            // heater; a nest with no egg is refused.
            foreach (JsonNode nest in nests)
            {
                nest["egg"] = new JsonObject { ["type"] = "Common", ["originalOwnerId"] = "aldric" };
                nest["timeGate"] = new JsonObject { ["type"] = "EGG_HATCH", ["duration"] = 3600, ["elapsedTime"] = 0, ["isActive"] = true };
            }
        }
        MyKingdomFlowTests.AddBuildings(host, ("GuildOracle", "guildOracle-0000a3", 5, 28));
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, "aldric");
        PlaceableDragonNest standardNest = kingdom.DragonNests.Single(n => n.BasicInfo.ElementID == NEST_1);
        PlaceableDragonNest miniatureNest = kingdom.DragonNests.Single(n => n.BasicInfo.ElementID == NEST_2);

        UIOracleGizmoItem[] listed = ShowGizmos(host, kingdom);
        Assert.Equal(2, listed.Length);
        Use(listed.Single(i => Name(i).EndsWith("StandardEggHeater")));
        // While the standard heater waits for a target, the main building is refused with the
        // no-egg alert and the heater stays pending.
        MyKingdomFlowTests.Tap(kingdom.MainBuilding);
        Assert.Equal("NEST_WITHOUT_EGG_ALERT", Alert());
        MyKingdomFlowTests.Tap(standardNest);
        Assert.True(standardNest.IsBoosting);
        // The used heater has left the list before the server hears of it.
        UIOracleGizmoItem miniature = Assert.Single(ShowGizmos(host, kingdom));
        Assert.EndsWith("MiniatureEggHeater", Name(miniature));
        Use(miniature);
        // A second heater on an already boosted nest is refused; the miniature one then goes to
        // the other nest.
        MyKingdomFlowTests.Tap(standardNest);
        Assert.Equal("BUILDING_ALREADY_HAS_GIZMO_ALERT", Alert());
        MyKingdomFlowTests.Tap(miniatureNest);

        // Remaining times are read before the run so only the boosted frames count.
        float standardLeft = standardNest.BasicInfo.TimeGate.RemainingTimeInSeconds;
        float miniatureLeft = miniatureNest.BasicInfo.TimeGate.RemainingTimeInSeconds;
        float start = Time.time;
        // The condition is never true, so exactly 30 frames run; the engine's result is ignored
        // rather than asserted through the host.
        EngineHost.RunUntil(() => false, 30);
        float elapsed = Time.time - start;
        // With the standard heater the gate runs three times as fast: if 1 s of game time passes,
        // the remaining time drops by 3 s, within two decimal places; the miniature one gives 2 s.
        Assert.Equal(3 * elapsed, standardLeft - standardNest.BasicInfo.TimeGate.RemainingTimeInSeconds, 2);
        Assert.Equal(2 * elapsed, miniatureLeft - miniatureNest.BasicInfo.TimeGate.RemainingTimeInSeconds, 2);
        bool reported = false;
        ((TransactionManager)Locator.Transactions).SucceededReportDelegate += () => reported = true;
        // The report is forced now instead of waiting for its schedule, and the handler hooked
        // just above sets the flag when it succeeds.
        Locator.Transactions.ForceTransactionReport();
        host.RunUntil(() => reported, 300);
        lock (host.Server.State.Lock)
        {
            JsonObject user = host.Server.State.FindUser("aldric");
            Assert.Empty((JsonArray)user["gizmos"]);
            // Log entries of types 38 and 39 must carry the gift ids in the order the heaters were
            // used.
            Assert.Equal(new[] { "gift-1", "gift-2" }, ((JsonArray)user["transactionLog"]).Where(t => (int)t["type"] is 38 or 39).Select(t => (string)t["messageId"]));
            JsonArray nests = (JsonArray)user["kingdom"]["dragonNestsData"];
            Assert.Equal(new[] { "StandardEggHeater", "MiniatureEggHeater" }, nests.Select(n => (string)n["activeGizmo"]));
        }
        // After the report the window lists no unused gifts.
        Assert.Empty(ShowGizmos(host, kingdom));
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>The gizmos window opened from the guild oracle's contextual bar, once its list is shown.</summary>
    private static UIOracleGizmoItem[] ShowGizmos(GameHost host, MyKingdomManager kingdom)
    {
        MyKingdomFlowTests.TapAndPress(kingdom, ORACLE, UIWrapper.Instance.GetGuizmosButtonType());
        UIGizmos window = Locator.UIForMyTown.ServiceLocator.GetService<UIGizmos>();
        Assert.True(window.IsVisible);
        UIOracleGizmosListTabContent tab = GameScenes.Get<UIOracleGizmosListTabContent>(window, "unusedGizmosTab");
        // The list is read only after the gizmos service stops loading and the unused tab is
        // visible; one more frame lets the scroll list fill.
        host.RunUntil(() => !GameScenes.Get<GizmosService>(window, "gizmosService").isLoadingService && tab.IsVisible, 300);
        EngineHost.Step(1f / 30f);
        UIScrollList list = GameScenes.Get<UIScrollList>(tab, "gizmosList");
        // Each scroll list item is mapped to its gizmo item component, in list order.
        return Enumerable.Range(0, list.Count).Select(i => ((Component)list.GetItem(i)).GetComponent<UIOracleGizmoItem>()).ToArray();
    }

    private static string Name(UIOracleGizmoItem item)
    {
        return GameScenes.Get<UILabel>(item, "nameLabel").Text;
    }

    private static void Use(UIOracleGizmoItem item)
    {
        GameScenes.Get<UIButtonBase>(item, "useButton").Press();
    }

    private static string Alert()
    {
        return GameScenes.Get<UILabel>(Locator.UIForMyTown.AlertMessageManager, "messageLabel").Text;
    }
}
