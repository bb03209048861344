/*
 * Root of all outgoing chat messages: subclasses name a type and extend the body, and ToHashtable
 * wraps both into the type/body shape that the Messenger encodes as JSON.
 */
using System;
using System.Collections;
using Talvania.Utils;

public abstract class Message : IMessage
{
    private string userId;

    protected abstract ChatMessageType  Type { get; }

    public Message (string userId)
    {
        this.userId = userId;
    }

    public virtual Hashtable ToHashtable()
    {
        Hashtable messageRequest = new Hashtable();
        messageRequest["type"] = GetTypeAsString ();
        messageRequest["body"] = GetMessageBody ();
        return messageRequest;
    }

    public override string ToString()
    {
        return "{type}: " + Type + " - {body} " + GetBodyString();
    }

    private string GetTypeAsString()
    {
        // Only the first letter of the enum name is lowercased. Example: SendGizmo becomes
        // sendGizmo and PromoteToLeader becomes promoteToLeader.
        string enumString = Type.ToString();
        return Char.ToLowerInvariant(enumString[0]) + enumString.Substring(1);
    }

    protected virtual Hashtable GetMessageBody ()
    {
        Hashtable body = new Hashtable();
        body["userId"] = userId;
        return body;
    }

    protected virtual string GetBodyString()
    {
        return "userId: " + userId;
    }
}
