/*
 * Turns the history array of a server notification into a fresh ChatHistory of guild messages,
 * skipping entries that fail to parse.
 */
using System;
using System.Collections;
using UnityEngine;

public class GuildHistoryNotification : Notification
{
    private const string HISTORY = "history";

    public ChatHistory History { get; private set; }

    public override void Populate(Hashtable data)
    {
        // Each Populate replaces History. If the history key is absent, the cast yields null and
        // iterating it throws NullReferenceException, which NotificationFactory.GetNotification
        // turns into a null result.
        History = new ChatHistory();
        fillHistory((ArrayList)data [HISTORY]);
    }

    private void fillHistory(ArrayList history)
    {
        foreach (Hashtable message in history)
        {
            GuildUserMessage userMessage = ExtractMessage(message);
            
            if (null != userMessage) 
            {
                History.Add(userMessage);
            }         
        }
    }

    /// <summary>
    /// A parse exception for one entry is logged and returns null, so fillHistory drops only that
    /// message.
    /// </summary>
    private GuildUserMessage ExtractMessage(Hashtable message)
    {
        try
        {
            return new GuildUserMessage (message);
        }
        catch (Exception exception)
        {
            Debug.LogError(exception);
            return null;
        }
    }
}
