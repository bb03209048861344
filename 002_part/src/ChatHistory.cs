/*
 * Keeps every chat message in arrival order and flags whether any were added since the last read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

public class ChatHistory
{
    private List <IChatMessage> messageList = new List<IChatMessage> ();

    public bool HasNewMessages { get; private set; }

    public void Add (IChatMessage message)
    {
        HasNewMessages = true;
        messageList.Add (message);
    }

    /// <summary>
    /// Reading clears the flag but keeps the list, so each call returns a read-only view of every
    /// message so far.
    /// </summary>
    public ReadOnlyCollection<IChatMessage> GetMessages()
    {
        HasNewMessages = false;
        return messageList.AsReadOnly();
    }
}
