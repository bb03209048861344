/// <summary>
/// Base of the web services of guilds: each one fills its container from the server's answer
/// through the ServiceBase flow.
/// </summary>
public abstract class GuildServiceBase : ServiceBase
{
}
