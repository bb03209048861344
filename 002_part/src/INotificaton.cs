using System.Collections;

/// <summary>
/// A notification from the chat server, read from its decoded JSON.
/// </summary>
public interface INotificaton
{
    void Populate(Hashtable data);
}
