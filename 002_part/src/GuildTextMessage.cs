/*
 * Guild chat text sent to the server; the override chain builds a body of userId, guildId and
 * text.
 */
using System.Collections;

public class GuildTextMessage : GuildMessage
{
    private string guildText;

    public GuildTextMessage (string userId, string guildId, string text) : base(userId, guildId)
    {
        guildText = text;
    }

    protected override ChatMessageType Type
    {
        // AskForGizmoMessage overrides this to reuse the same body under another type.
        get { return ChatMessageType.GuildText; }
    }

    protected override Hashtable GetMessageBody ()
    {
        Hashtable messageBody = base.GetMessageBody ();
        messageBody ["text"] = guildText;
        return messageBody;
    }

    protected override string GetBodyString()
    {
        return base.GetBodyString() + " text: " + guildText;
    }
}
