/*
 * Buffers incoming chat messages until they are read, then hands them over once and empties the
 * buffer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class GlobalHistory
{
    private List<IChatMessage> newMessages = new List <IChatMessage>();

    public bool HasNewMessages 
    {
        // True while unread messages remain; becomes false after GetNewNessages.
        get { return (newMessages.Count > 0); }
    }

    public void Add(IChatMessage message)
    {
        newMessages.Add(message);
    }

    /// <summary>
    /// The buffer is copied before being cleared, so the returned collection keeps the messages.
    /// Example: three adds followed by a read return three messages, and a second read returns
    /// none.
    /// </summary>
    public ReadOnlyCollection<IChatMessage> GetNewNessages()
    {
        List <IChatMessage> messages = new List<IChatMessage>();

        foreach (IChatMessage message in newMessages)
        {
            messages.Add(message);
        }

        newMessages.Clear();

        return messages.AsReadOnly();
    }

    private TextUserMessage ExtractMessage(Hashtable message)
    {
        try
        {
            return new TextUserMessage (message);
        }
        catch (Exception exception)
        {
            UnityEngine.Debug.LogError (exception);
            return null;
        }
    }
}
