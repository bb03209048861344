/*
 * Wraps one incoming guild chat message, parsed from the message entry into a GuildUserMessage.
 */
using System.Collections;
using UnityEngine;

public class GuildTextMessageNotification : Notification
{
    private const string MESSAGE = "message";

    public GuildUserMessage Message { get; private set; }

    public override void Populate  (Hashtable hashtable)
    {
        Message = new GuildUserMessage((Hashtable)hashtable[MESSAGE]);
    }
}
