using System;
using System.Linq;
using System.Text.Json.Nodes;
using Talvania.Server;
using UnityEngine;
using WebSocketSharp;
using Xunit;

// The guild oracle's window from its contextual button: a guild created with its privacy,
// joined by another player, edited, and that member promoted from the menu of the member's row.
public class GuildFlowTests
{
    private const string ORACLE = "torvald-guildOracle-0000a3";

    [Fact]
    public void GuildIsCreatedEditedAndItsMemberPromotedFromTheMembersRow()
    {
        using var host = new GameHost();
        lock (host.Server.State.Lock)
        {
            // The guild's price in lumber, depots that hold it, and an oracle.
            JsonObject user = host.Server.State.FindUser("torvald");
            user["resources"]["Lumber"] = DragonSharedConstants.GetAmountForCreateGuild();
            foreach (JsonNode container in (JsonArray)user["kingdom"]["resourceContainerBuildingsData"])
            {
                container["level"] = 5;
            }
            string list = KingdomData.GetListForSubtype(host.Server.State.GameData, "GuildOracle");
            ((JsonArray)user["kingdom"][list]).Add(KingdomData.CreateBuilding(host.Server.State.GameData, list, ORACLE, "GuildOracle", new JsonObject { ["row"] = 5, ["column"] = 28 }, 1));
        }
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, "torvald");
        // The player looks at the kingdom for a moment, while the chat answers its registration.
        System.Diagnostics.Stopwatch moment = System.Diagnostics.Stopwatch.StartNew();
        SocialTests.WaitFor(host, () => moment.ElapsedMilliseconds > 1000);
        MyKingdomFlowTests.TapAndPress(kingdom, ORACLE, UIWrapper.Instance.GetGuildOracleButtonType());
        UIGuildOracle oracle = Locator.UIForMyTown.ServiceLocator.GetService<UIGuildOracle>();
        UIGuildContents contents = GameScenes.Get<UIGuildContents>(oracle, "contents");
        host.RunUntil(() => ListCount(contents.ListOfGuilds) == 1, 300);

        // The create tab: a name, a description, the public privacy.
        GameScenes.Get<UIButtonBase>(GameScenes.Get<UITabsView>(oracle, "tabs").GetComponentsInChildren<UITabView>()[2], "button").Press();
        EngineHost.Step(1f / 30f);
        UICreateGuildOracleManager create = GameScenes.Get<UICreateGuildOracleManager>(contents.EditGuild, "uiCreateGuildOracleManager");
        int caret = 0;
        GameScenes.Get<UITextField>(create, "nameTextField").SetInputText("Ember Watch", ref caret);
        GameScenes.Get<UITextField>(create, "descriptionTextField").SetInputText("Keepers of the ember", ref caret);
        PressPrivacy(create, GuildType.Public);
        GameScenes.Get<UIButtonBase>(create, "createButton").Press();
        IGuildMemberInfo member = DragonGlobalParams.Instance.CurrentGuildMemberInfo;
        SocialTests.WaitFor(host, () => member.Type == GuildMemberType.Leader);
        Assert.Equal("Public", Read(host, state => state.FindGuild(member.GuildId)["typeOfGuild"]));
        UIGuildMemberList members = GameScenes.Get<UIGuildMemberList>(contents.GuildInfo, "membersList");
        host.RunUntil(() => ListCount(members) == 1, 300);
        EngineHost.Step(1f / 30f);

        using WebSocket morwen = SocialTests.OtherDevice(host, "morwen", "wardens");
        morwen.Send(JSON.JsonEncode(new JoinMessage("morwen", member.GuildId).ToHashtable()));
        SocialTests.WaitFor(host, () => Read(host, state => state.FindUser("morwen")["guildId"]) == member.GuildId);

        // The guild's edit button: made private.
        GameScenes.Get<UIButtonBase>(GameScenes.Get<UIGuildHeader>(contents.GuildInfo, "guildHeader"), "editButton").Press();
        EngineHost.Step(1f / 30f);
        UIEditGuildContent edit = GameScenes.Get<UIEditGuildContent>(contents.EditGuild, "uiEditGuild");
        Assert.Equal(GuildType.Public, GameScenes.Get<GuildOracleOptionsChoiceGroup>(edit, "uiChoiceGroup").SelectedOption);
        PressPrivacy(edit, GuildType.Private);
        GameScenes.Get<UIButtonBase>(edit, "editButton").Press();
        SocialTests.WaitFor(host, () => Read(host, state => state.FindGuild(member.GuildId)["typeOfGuild"]) == "Private");
        host.RunUntil(() => ListCount(members) == 2, 300);
        EngineHost.Step(1f / 30f);

        // Morwen's row: one press on its options keeps the menu open; promoted to officer.
        UIGuildMemberListItem row = members.GetComponentsInChildren<UIGuildMemberListItem>().Single(r => GameScenes.Get<UILabel>(r, "nameLevel").Text == "Morwen");
        UIGuildPopUpMenu menu = Locator.UIForMyTown.ServiceLocator.GetService<UIGuildPopUpMenu>();
        GameScenes.Get<UIButtonBase>(row, "optionsButton").Press();
        EngineHost.Step(1f / 30f);
        Assert.True(menu.IsVisible);
        GameScenes.Get<UIButtonBase>(menu, "buttonPromoteOfficer").Press();
        UIPopUp popUp = UnityEngine.Object.FindObjectsOfType<UIPopUp>().Single(p => p.IsVisible);
        Assert.NotEmpty(GameScenes.Get<UILabel>(popUp, "titleLabel").Text);
        SocialTests.WaitFor(host, () => Read(host, state => state.FindUser("morwen")["guildMemberType"]) == "Officer");
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>The privacy's button in the form's choice group.</summary>
    private static void PressPrivacy(Component form, GuildType privacy)
    {
        GameScenes.Get<System.Collections.Generic.List<UIButtonBase>>(GameScenes.Get<GuildOracleOptionsChoiceGroup>(form, "uiChoiceGroup"), "selectionElements")[(int)privacy].Press();
    }

    /// <summary>The rows a list content's scroll list holds.</summary>
    private static int ListCount(Component content)
    {
        return GameScenes.Get<UIScrollListUtils>(content, "scrollListUtils").ScrollList.Count;
    }

    /// <summary>A value the server stand-in keeps, read under its lock.</summary>
    private static string Read(GameHost host, Func<GameState, JsonNode> read)
    {
        lock (host.Server.State.Lock)
        {
            return read(host.Server.State).ToString();
        }
    }
}
