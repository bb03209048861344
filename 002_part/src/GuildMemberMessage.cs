/*
 * Base for guild actions aimed at another member: it adds affectedId beside userId in both the
 * body sent over the wire and the log text.
 */
using System.Collections;

public abstract class GuildMemberMessage : Message
{
    private string affectedId;

    public GuildMemberMessage (string userId, string affectedId) : base (userId)
    {
        this.affectedId = affectedId;
    }

    protected override Hashtable GetMessageBody ()
    {
        // Extends the base body instead of replacing it, so userId stays for PromoteMessage,
        // KickoutMessage and the other subclasses.
        Hashtable messageBody = base.GetMessageBody();
        messageBody ["affectedId"] = affectedId;
        return messageBody;
    }

    protected override string GetBodyString()
    {
        return base.GetBodyString () + " affectedId: " + affectedId;
    }
}
