using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild oracle's access to the guild web services: the guild lists, a guild's details, and
/// creating and editing a guild. The services run their coroutines on the caller last set.
/// </summary>
public class GuildServices : IAvailableGuildListDataProvider, IEditGuildDataProvider
{
    private MonoBehaviour caller;
    private SearchGuildServiceHandler searchGuildServiceHandler = new SearchGuildServiceHandler();
    private GuildOracleValidations validations = new GuildOracleValidations();

    public GuildOracleValidations Validations
    {
        get { return validations; }
    }

    public void SetCaller(MonoBehaviour caller)
    {
        this.caller = caller;
    }

    /// <summary>
    /// Every guild, as a search for an empty name.
    /// </summary>
    public void GetAvailableGuildList(Action<List<GuildItemInfoData>> onListReceived)
    {
        GetAvailableGuildList(onListReceived, string.Empty);
    }

    public void GetAvailableGuildList(Action<List<GuildItemInfoData>> onListReceived, string guildName)
    {
        searchGuildServiceHandler.CallService(guildName, onListReceived, caller);
    }

    /// <summary>
    /// onInfoReceived gets the guild's details when the service succeeds; on failure the service
    /// shows its error and nothing is called.
    /// </summary>
    public void GetGuildInfo(string guildId, Action<GuildDetailedInfoContainer> onInfoReceived)
    {
        GetGuildInfoService service = new GetGuildInfoService();
        service.SucceededEvent += delegate(ServiceBase succeeded)
        {
            if (onInfoReceived != null)
            {
                onInfoReceived(service.ContainerResult);
            }
        };
        service.StartService(caller, guildId);
    }

    public void EditGuild(string guildId, GuildDataForEdit dataForEdit, Action onGuildEdited, MonoBehaviour caller)
    {
        EditGuildService service = new EditGuildService();
        service.SucceededEvent += delegate(ServiceBase succeeded)
        {
            if (onGuildEdited != null)
            {
                onGuildEdited();
            }
        };
        service.StartService(caller, guildId, dataForEdit);
    }

    /// <summary>
    /// The guild is created only when the validations allow it: enough resources for the price and
    /// a valid name and description. canCreate tells the caller whether the request went out, so
    /// that it spends the price. createdSuccess gets the new guild's id.
    /// </summary>
    public void TryCreateGuild(DataToCreateGuild dataToCreate, out bool canCreate)
    {
        Availability availability = validations.ValidateCrateGuild(dataToCreate.resourceAmount, dataToCreate.data.Name, dataToCreate.data.Description);
        canCreate = availability == Availability.AllowedToContinue;

        if (canCreate)
        {
            CreateGuildService service = new CreateGuildService();
            service.SucceededEvent += delegate(ServiceBase succeeded)
            {
                if (dataToCreate.createdSuccess != null)
                {
                    dataToCreate.createdSuccess(service.ContainerResult.GuildId);
                }
            };
            service.StartService(dataToCreate.caller, dataToCreate.data);
        }
    }
}
