/*
 * Searches guilds by name through SearchGuildService and hands the resulting guild list to a
 * one-shot callback. CallService stores the name, callback and caller that StartService later
 * reads, then starts the base flow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SearchGuildServiceHandler : GuildServiceHandlerBase
{
    private Action<List<GuildItemInfoData>> succesGetListGuild;
    private MonoBehaviour caller;
    private string guildName;

    public void CallService(string guildName, Action<List<GuildItemInfoData>> succesGetListGuild, MonoBehaviour caller)
    {
        this.guildName = guildName;
        this.succesGetListGuild = succesGetListGuild;
        this.caller = caller;
        CallService();
    }

    protected override Type GetServiceType()
    {
        return typeof (SearchGuildService);
    }

    protected override void StartService()
    {
        (myService as SearchGuildService).StartService(caller, guildName);
    }

    protected override void OnSuccess(ServiceBase service)
    {
        base.OnSuccess(service);
        if (succesGetListGuild != null) {
            CollectionGuildsInfoContainer allGuildList = (service as SearchGuildService).ContainerResult;
            succesGetListGuild(allGuildList.ListOfGuilds);
            // Cleared after use so a later success does not re-invoke it until CallService sets a
            // new one.
            succesGetListGuild = null;
        }
    }
}
