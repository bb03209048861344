/*
 * Carries the user's guild membership state from the server: member type, guild id and user id.
 */
using System.Collections;

public class UserStateNotification : Notification
{
    private const string USER_ID = "userId";
    private const string MEMBER_TYPE = "memberType";
    private const string GUILD_ID = "guildId";

    public GuildMemberType MemberType { get; private set; }

    public string GuildId { get; private set; }

    public string UserID { get; private set; }

    public override void Populate(Hashtable hashtable)
    {
        // The memberType string is mapped to a GuildMemberType by name; NotificationHandler then
        // copies the type and guild id into the global params.
        MemberType = (GuildMemberType)Helpers.GetEnumMemberFromName(typeof(GuildMemberType), (string)hashtable[MEMBER_TYPE]);
        GuildId = (string)hashtable[GUILD_ID];
        UserID = (string) hashtable[USER_ID];
    }
}
