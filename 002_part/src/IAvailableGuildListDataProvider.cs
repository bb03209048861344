using System;
using System.Collections.Generic;

/// <summary>
/// Gives the guilds a player may join, all of them or those whose name holds a searched text.
/// </summary>
public interface IAvailableGuildListDataProvider
{
    void GetAvailableGuildList(Action<List<GuildItemInfoData>> onListReceived);

    void GetAvailableGuildList(Action<List<GuildItemInfoData>> onListReceived, string guildName);
}
