using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static SocialTests;

// The social rules: chat messages and notifications, guild conditions and ranks,
// local notifications.
public class SocialRulesTests
{
    [Theory]
    [InlineData("text", "text", "Hail")]
    [InlineData("guildText", "guildId", "wardens")]
    [InlineData("kickOut", "affectedId", "torvald")]
    [InlineData("promoteToLeader", "affectedId", "torvald")]
    [InlineData("sendGizmo", "requestId", "msg7")]
    public void MessagesGoOutAsTheChatServerReadsThem(string type, string key, string value)
    {
        using var host = new GameHost();
        IMessage message = type switch
        {
            "text" => new TextMessage("aldric", "Hail"),
            "guildText" => new GuildTextMessage("aldric", "wardens", "Hail"),
            "kickOut" => new KickoutMessage("aldric", "torvald"),
            "promoteToLeader" => new PromoteToLeaderMessage("aldric", "torvald"),
            _ => new SendGizmoMessage("aldric", "wardens", "gizmo-standard-egg-heater", "msg7"),
        };

        Hashtable sent = message.ToHashtable();
        Hashtable body = (Hashtable)sent["body"];
        Assert.Equal(type, sent["type"]);
        Assert.Equal("aldric", body["userId"]);
        Assert.Equal(value, body[key]);
    }

    [Fact]
    public void NotificationsAreRoutedAndToldOnceOnCheck()
    {
        using var host = new GameHost();
        Create<DragonGlobalParams>("Global Params").CurrentGuildMemberInfo = new GuildMemberInformation();
        NotificationHandler handler = new NotificationHandler();
        List<int> told = new List<int>();
        int userStates = 0;
        handler.NewMessagesReceived += (type, messages) => told.Add(type);
        handler.UserStateChanged += () => userStates++;

        handler.Handle(Notify("TextMessage", "message", Line("msg1", "Hail")));
        handler.Handle(Notify("GuildTextMessage", "message", Line("msg2", "To the nests", "Text")));
        handler.Handle(Notify("NoSuchNotification", "message", Line("msg3", "Lost")));
        handler.Handle(new NotificationFactory().GetNotification(new Hashtable { { "type", "UserState" }, { "userId", "torvald" }, { "memberType", "Officer" }, { "guildId", "wardens" } }));
        Assert.Equal(0, userStates);
        handler.Check();
        handler.Check();

        Assert.Equal(new[] { (int)ChatHistoryType.Global, (int)ChatHistoryType.Guild }, told);
        Assert.Equal(new[] { "Hail" }, handler.GetMessages((int)ChatHistoryType.Global).Select(m => m.Message));
        Assert.Equal(1, userStates);
        IGuildMemberInfo member = DragonGlobalParams.Instance.CurrentGuildMemberInfo;
        Assert.Equal(("wardens", GuildMemberType.Officer), (member.GuildId, member.Type));

        // The guild's history replaces the guild chat; an entry that can't be read is left out.
        Hashtable unreadable = Line("msg4", "No date", "Text");
        unreadable.Remove("date");
        handler.Handle(Notify("GuildHistory", "history", new ArrayList { Line("msg5", "Ask", "AskForGizmo"), unreadable }));
        IChatMessage request = Assert.Single(handler.GetMessages((int)ChatHistoryType.Guild));
        Assert.True(request.IsAwaitingForGizmo);
    }

    [Theory]
    [InlineData(100, 500, "Dragon Wardens", "Keepers", Availability.NotEnoughResources)]
    [InlineData(1000, 500, "DW", "Keepers", Availability.InvalidMessage)]
    [InlineData(1000, 500, "Wardens$", "Keepers", Availability.InvalidMessage)]
    [InlineData(1000, 500, "Dragon Wardens", "   ", Availability.InvalidMessage)]
    [InlineData(500, 500, "Dragon Wardens", "Keepers", Availability.AllowedToContinue)]
    public void GuildIsCreatedOnlyWithThePriceAndValidTexts(int playerAmount, int cost, string name, string description, Availability expected)
    {
        GuildOracleConditions conditions = new GuildOracleConditions { playerResourceAmount = playerAmount, costCreateAmount = cost, textName = name, textDescription = description };

        Assert.Equal(expected, Assert.Single(conditions.FailedAvailabilityCases));
    }

    [Theory]
    [InlineData(GuildMemberType.Leader, GuildMemberType.Regular, "leader officer kick")]
    [InlineData(GuildMemberType.Leader, GuildMemberType.Officer, "leader removeOfficer kick")]
    [InlineData(GuildMemberType.Officer, GuildMemberType.Regular, "kick")]
    [InlineData(GuildMemberType.Officer, GuildMemberType.Officer, "")]
    [InlineData(GuildMemberType.Regular, GuildMemberType.Regular, "")]
    public void GuildMenuOffersWhatThePlayersRankAllows(GuildMemberType player, GuildMemberType member, string offered)
    {
        using var host = new GameHost();
        UIOverlay overlay = Create<UIOverlay>("Overlay", ("pressBlocker", Create<UIButtonForScroolList>("Blocker")), ("background", Create<SimpleSprite>("Background")));
        string[] names = { "leader", "officer", "removeOfficer", "kick", "visit" };
        UIButtonForScroolList[] buttons = names.Select(n => Create<UIButtonForScroolList>(n)).ToArray();
        UIGuildPopUpMenu menu = Create<UIGuildPopUpMenu>("Guild Menu",
            ("buttonPromoteLeader", buttons[0]), ("buttonPromoteOfficer", buttons[1]), ("buttonRemoveOfficer", buttons[2]),
            ("buttonKickOut", buttons[3]), ("buttonVisit", buttons[4]), ("overlayPrefab", overlay), ("positionHelper", new GameObject("Position").transform));
        GuildMemberDataContainer selected = new GuildMemberDataContainer();
        SetField(selected, "type", member);

        menu.Select(player, selected);
        typeof(UIGuildPopUpMenu).GetMethod("SetupButtons", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(menu, null);

        Assert.Equal(offered, string.Join(" ", names.Take(4).Where((n, i) => !buttons[i].IsHidden())));
    }

    [Theory]
    [InlineData(LocalNotificationType.NEST_EGG, "5f3a9c0000ff", 2255)]
    [InlineData(LocalNotificationType.HealingCompleteDragon, "ab00000a", 410)]
    public void LocalNotificationIdIsTheTypeThenTheElementsLastSixHexDigits(LocalNotificationType type, string elementId, int id)
    {
        using var host = new GameHost();
        MyKingdomLocalNotifications notifications = Create<MyKingdomLocalNotifications>("Local Notifications");

        Assert.Equal(id, notifications.GetElementNotificationId(type, elementId));
    }

    [Fact]
    public void OnlyPendingLocalNotificationsGoToTheDeviceWhenTheGamePauses()
    {
        using var host = new GameHost();
        Create<MyKingdomLocalNotifications>("Local Notifications");
        LocalNotifications.Instance.Add(2255, "Your egg hatches", 60);
        LocalNotifications.Instance.Add(2255, "Your egg hatched", 120);
        LocalNotifications.Instance.Add(310, "Troops upgraded", 30);
        LocalNotifications.Instance.Delete(310);
        LocalNotifications.Instance.Add(4001, "Already healed", 0);

        List<string> handedOver = DeviceCalls(() => EngineHost.SetApplicationPaused(true));
        List<string> again = DeviceCalls(() => EngineHost.SetApplicationPaused(true));

        Assert.Equal(new[] { "setLocalPushNotification(1, \"\", \"\", \"Your egg hatched\", \" \", 120)" }, handedOver);
        Assert.Empty(again);
    }

    [Fact]
    public void ChatGoesOfflineAndRetriesUntilTheServerAnswers()
    {
        using var host = new GameHost();
        SignIn(host, "aldric");
        ServerSettings.Instance.ChatServerURL = "127.0.0.1:1";
        Chat chat = Create<Chat>("Chat");
        int changes = 0;
        chat.ConnectionStateChanged += () => changes++;

        chat.OnSceneLoaded();
        host.RunUntil(() => chat.IsInvoking("Connect"), 30);
        Assert.False(chat.IsConnected);

        ServerSettings.Instance.ChatServerURL = host.Server.ChatServerURL;
        WaitFor(host, () => chat.IsConnected && changes == 1);
    }

    #region Helpers
    /// <summary>A notification as the messenger makes it from what the chat server sends.</summary>
    private static INotificaton Notify(string type, string key, object content)
    {
        return new NotificationFactory().GetNotification(new Hashtable { { "type", type }, { key, content } });
    }

    /// <summary>A chat line as the chat server sends it (numbers decode as double).</summary>
    private static Hashtable Line(string id, string text, string guildType = null)
    {
        Hashtable line = new Hashtable
        {
            { "_id", id }, { "senderId", "aldric" }, { "userName", "Sir Aldric" }, { "riderFamily", "Water" },
            { "date", (double)Helpers.GetCurrentTimeStamp() }, { "content", text }, { "guildName", "Dragon Wardens" }
        };
        if (guildType != null)
        {
            line["type"] = guildType;
            line["issuerMemberType"] = "Leader";
        }
        return line;
    }

    /// <summary>The calls the action makes into the device's plug-in, as the plug-in's bridge logs them.</summary>
    private static List<string> DeviceCalls(Action action)
    {
        TextWriter output = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
        }
        const string prefix = "[Log] [Ralratia] ";
        return log.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(prefix)).Select(l => l.Substring(prefix.Length)).ToList();
    }
    #endregion
}
