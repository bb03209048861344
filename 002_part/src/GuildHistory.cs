/*
 * Buffers guild chat messages until they are read. The constructor and Populate parse server
 * hashtables, and Add appends ready messages. GetNewNessages hands out a read-only snapshot and
 * empties the buffer, so HasNewMessages is false until more arrive.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public class GuildHistory
{
    private List<IChatMessage> newMessages = new List<IChatMessage>();

    public GuildHistory(ArrayList messagesList)
    {
        this.Populate(messagesList);
    }

    public bool HasNewMessages
    {
        get { return this.newMessages.Count > 0; }
    }

    public void Add(IChatMessage message)
    {
        this.newMessages.Add(message);
    }

    public ReadOnlyCollection<IChatMessage> GetNewNessages()
    {
        List<IChatMessage> messageList = new List<IChatMessage>();
        foreach (IChatMessage message in this.newMessages)
        {
            messageList.Add(message);
        }

        this.newMessages.Clear();
        return messageList.AsReadOnly();
    }

    public void Populate(ArrayList messagesList)
    {
        // Each element is cast to Hashtable outside the try, so a non-Hashtable entry throws here;
        // parse failures inside GuildUserMessage are logged and the entry skipped.
        foreach (Hashtable message in messagesList)
        {
            GuildUserMessage newMessage = this.ExtractMessage(message);
            if (newMessage != null)
            {
                this.newMessages.Add(newMessage);
            }
        }
    }

    private GuildUserMessage ExtractMessage(Hashtable message)
    {
        try
        {
            return new GuildUserMessage(message);
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
            return null;
        }
    }
}
