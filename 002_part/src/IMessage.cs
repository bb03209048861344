using System.Collections;

/// <summary>
/// A message sent to the chat server, as the hashtable that goes out encoded as JSON.
/// </summary>
public interface IMessage
{
    Hashtable ToHashtable();
}
