/*
 * Base for messages tied to a guild; it adds guildId to the userId body that Message builds.
 */
using System.Collections;

public abstract class GuildMessage : Message
{
    private string guildId;

    public GuildMessage(string userId, string guildId) : base(userId)
    {
        this.guildId = guildId;
    }

    protected override Hashtable GetMessageBody()
    {
        // Example: userId u1 and guildId g1 produce a body holding userId u1 and guildId g1.
        Hashtable messageBody = base.GetMessageBody();
        messageBody["guildId"] = guildId;
        return messageBody;
    }

    protected override string GetBodyString()
    {
        return base.GetBodyString() + " guildId: " + guildId;
    }
}
