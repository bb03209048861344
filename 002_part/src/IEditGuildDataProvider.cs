using System;

/// <summary>
/// Gives a guild's details: its description, join requirement and members.
/// </summary>
public interface IEditGuildDataProvider
{
    void GetGuildInfo(string guildId, Action<GuildDetailedInfoContainer> onInfoReceived);
}
