/*
 * Sent by Messenger when the socket opens, announcing the user, the guild (or None) and the
 * current language.
 */
using System.Collections;

public class RegisterMessage : GuildMessage
{
    private string language;

    public RegisterMessage(string userId, string guildId, string language) : base(userId, guildId)
    {
        this.language = language;
    }

    protected override ChatMessageType Type
    {
        get { return ChatMessageType.Register; }
    }

    /// <summary>
    /// Language goes into the body but not into GetBodyString, so log lines show only userId and
    /// guildId.
    /// </summary>
    protected override Hashtable GetMessageBody()
    {
        Hashtable messageBody = base.GetMessageBody();
        messageBody["language"] = language;

        return messageBody;
    }
}
