/*
 * Builds a plain text chat message from a hashtable holding sender, name, date, content and guild
 * name. Gizmo, receiver and previous id stay null, the gizmo flags are always false and the member
 * type is Invalid.
 */
using System.Collections;
using System;
using UnityEngine;

public class TextUserMessage : IChatMessageData
{
    private const string ID = "_id";
    private const string ISSUER_ID = "senderId";
    private const string USER_NAME = "userName";
    private const string RIDER_FAMILY = "riderFamily";
    private const string DATE = "date";
    private const string TYPE = "type";
    private const string MESSAGE = "content";
    private const string GUILD_NAME = "guildName";

    private string content;

    public TextUserMessage(Hashtable hashtable)
    {
        this.ExtractBasicData(hashtable);
    }

    public string Id { get; private set; }

    public string PreviousMessageId { get; private set; }

    public string IssuerId { get; private set; }

    public string IssuerName { get; private set; }

    public int ElapsedTime { get; private set; }

    public string ReceiverId { get; private set; }

    public string ReceiverName { get; private set; }

    public bool IsAwaitingForGizmo
    {
        get { return false; }
    }

    public GuildMemberType IssuerMemberType
    {
        get { return GuildMemberType.Invalid; }
    }

    public string Message
    {
        get { return this.content; }
    }

    public string GuildName { get; private set; }

    public GizmoData Gizmo { get; private set; }

    public bool HasUsedGizmo
    {
        get { return false; }
    }

    private void ExtractBasicData(Hashtable hashtable)
    {
        // Each instance gets a fresh random id instead of one from the data, so two messages built
        // from the same hashtable have different ids.
        this.Id = Guid.NewGuid().ToString();
        this.IssuerId = (string)hashtable[ISSUER_ID];
        this.IssuerName = (string)hashtable[USER_NAME];
        // The date is truncated from double to int; a missing date throws, while missing string
        // keys just give null.
        this.ElapsedTime = Helpers.GetDateInUnixTimeStamp((int)(double)hashtable[DATE]);
        this.content = (string)hashtable[MESSAGE];
        this.GuildName = (string)hashtable[GUILD_NAME];
    }
}
