using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Text.Json.Nodes;
using Talvania.Server;
using UnityEngine;
using Xunit;

// A replay's encoding and its fetch (a raid kept and played back from the start is in
// RaidFlowTests).
public class ReplayTests
{
    [Fact]
    public void EveryKindOfEventComesBackFromItsEncodingInTimeOrder()
    {
        // Recorded as the raid records them: events with a duration or a move dated to its last
        // sample come in after later ones; two share a time.
        List<ReplayEventBase> recorded = new List<ReplayEventBase>
        {
            new ReplayEventForSpawnTroop { EventType = ReplayEventType.SpawnTroop, EventTime = 0, ElementId = "pikeman-1", Position = new Vector3(1, 0, 2), Level = 3, SubTypeAsInt = 4 },
            new ReplayEventForSpawnDragon { EventType = ReplayEventType.SpawnDragon, EventTime = 0.25f, ElementId = "dragon-1", Position = new Vector3(3, 0, 3), Level = 2, SubTypeAsInt = 1, CurrentType = 5, Family = 2, MaxHitPoints = 900 },
            new ReplayEventForElementReceivedDamage { EventType = ReplayEventType.Damage, EventTime = 2, ElementId = "castle", Magnitude = 40 },
            new ReplayEventForMoveTroop { EventType = ReplayEventType.MoveTroop, EventTime = 1.5f, ElementId = "pikeman-1", Destination = new Vector3(5, 0, 5), TargetPosition = new Vector3(6, 0, 6), CanAttack = true },
            new ReplayEventForMoveDragon { EventType = ReplayEventType.MoveDragon, EventTime = 1.5f, ElementId = "dragon-1", Destination = new Vector3(7, 9, 7), TargetPosition = new Vector3(8, 9, 8), MoveType = MoveTroopType.SpellBackward },
            new ReplayEventForFireBreathAttack { EventType = ReplayEventType.FireBreath, EventTime = 1, ElementId = "dragon-1", TargetPosition = new Vector3(2, 0, 9), EndTime = 2.5f },
            new ReplayEventForRecoverHealth { EventType = ReplayEventType.RecoverHealth, EventTime = 2.5f, ElementId = "pikeman-1", RecoveredHealth = 12, IsAutoHeal = true },
            new ReplayEventForElvenTeleport { EventType = ReplayEventType.ElvenTeleport, EventTime = 2.5f, ElementId = "elf-1", Position = new Vector3(4, 0, 1) },
            new ReplayEventForShowCriticalMessage { EventType = ReplayEventType.ShowCriticalMessage, EventTime = 2.75f, ElementId = "rifleman-1" },
            new ReplayEventForDefenseBuildingWithSingleTarget { EventType = ReplayEventType.DefenseBuildingWithSingleTarget, EventTime = 2.75f, ElementId = "tower", TargetId = "pikeman-1" },
            new ReplayEventForPaladinHealAbility { EventType = ReplayEventType.PaladinHealAbility, EventTime = 0.5f, ElementId = "paladin-1", EndTime = 3 },
            new ReplayEventForUnicornDisableBuildingAbility { EventType = ReplayEventType.UnicornDisableBuilding, EventTime = 1.25f, ElementId = "unicorn-1", EndTime = 3 },
            new ReplayEventForDesableBuilding { EventType = ReplayEventType.DisableBuilding, EventTime = 1.25f, ElementId = "tower", EndTime = 3 },
            new ReplayEventForDragonSkill { EventType = ReplayEventType.DragonSkill, EventTime = 0.75f, ElementId = "dragon-1", EndTime = 3.25f },
        };
        // The duration of 3.5 s lies past the last end time, 3.25 s, and must survive the round
        // trip.
        ReplayLog log = new ReplayLog { DurationInSeconds = 3.5f };
        recorded.ForEach(log.AddEvent);
        // The other parts are left empty; only the log is checked.
        ReplayContainer container = new ReplayContainer
        {
            KingdomLoadingData = new KingdomLoadingData(),
            Log = log,
            Troops = new ReplayTroopsDescription(),
            AttackerData = new DragonReplayUserDataManager(),
            DefenderData = new DragonReplayUserDataManager(),
            ResultsData = new ReplayResultsData()
        };

        // The container goes to JSON text and back, the same path a kept replay takes.
        ReplayLog decoded = new ReplayDecoder().Decode(JSON.JsonEncode(container.ToHashTable())).CreateLoadingData().log;

        Assert.Equal(3.5f, decoded.DurationInSeconds);
        Assert.Equal(recorded.OrderBy(e => e.EventTime).Select(Describe), decoded.Events.Select(Describe));
    }

    [Fact]
    public void AKeptEventOfAnUnknownKindIsLeftOut()
    {
        ReplayLog log = new ReplayLog();
        string kept = "{\"durationInSeconds\": 9, \"events\": [{\"eventType\": \"Earthquake\", \"eventTime\": 1, \"elementId\": \"a\"}, "
            + "{\"eventType\": \"Damage\", \"eventTime\": 2, \"elementId\": \"b\", \"magnitude\": 7}]}";

        // The unknown "Earthquake" kind does not make Populate fail; it is only dropped.
        Assert.True(new InformationContainerPopulator().Populate(log, (Hashtable)JSON.JsonDecode(kept), null));

        ReplayEventForElementReceivedDamage damage = Assert.IsType<ReplayEventForElementReceivedDamage>(Assert.Single(log.Events));
        Assert.Equal(7, damage.Magnitude);
    }

    [Fact]
    public void AReplayTheServerNeverKeptLoadsAsNone()
    {
        using var host = new GameHost();
        AmazonSettings bucket = ScriptableObject.CreateInstance<AmazonSettings>();
        // The bucket points at the test server, where "aldric-unknown" was never stored.
        bucket.BucketUrl = host.Server.Domain + "/replays/download/";
        ReplaysPersistanceManager replays = Add<ReplaysPersistanceManager>(("serverSettings", bucket));
        bool loaded = false;
        // The replay starts non-null, so the Null check below proves that the callback handed over
        // null.
        IReplayContainer replay = new ReplayContainer();

        replays.LoadReplay("aldric-unknown", container => { loaded = true; replay = container; });

        host.RunUntil(() => loaded, 300);
        Assert.Null(replay);
    }

    /// <summary>
    /// An event's kind and every field it keeps, with the keys in order.
    /// </summary>
    private static string Describe(ReplayEventBase replayEvent)
    {
        return replayEvent.GetType().Name + Canonical(replayEvent.ToHashTable());
    }

    private static string Canonical(object value)
    {
        if (value is Hashtable table)
        {
            // Keys are sorted ordinally because a Hashtable's key order is not fixed, so equal
            // events give equal strings.
            return "{" + string.Join(",", table.Keys.Cast<string>().OrderBy(k => k, StringComparer.Ordinal).Select(k => k + ":" + Canonical(table[k]))) + "}";
        }
        // InvariantCulture makes values such as 2.5 print the same whatever the machine's culture.
        return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>A scene object with its serialized fields set, as the inspector would, before it wakes.</summary>
    private static T Add<T>(params (string Field, object Value)[] fields) where T : Component
    {
        GameObject gameObject = new GameObject(typeof(T).Name);
        // The object stays inactive while fields are set, so Awake only runs after every field has
        // its value, once the object is activated.
        gameObject.SetActive(false);
        T component = gameObject.AddComponent<T>();
        foreach ((string field, object value) in fields)
        {
            // Each serialized field is set by name, as the inspector would before the scene
            // starts.
            Raid.Set(component, field, value);
        }
        gameObject.SetActive(true);
        return component;
    }
}
