using System.Collections;

/// <summary>
/// The id of the chat message that carried a gizmo, so the server knows which gift is used.
/// </summary>
public class MessageIdComponent : TransactionComponent
{
    private const string MESSAGE_ID_KEY = "messageId";

    private string messageId;

    public MessageIdComponent(string messageId)
    {
        this.messageId = messageId;
    }

    public void PopulateHashtable(Hashtable hashtable)
    {
        hashtable.Add(MESSAGE_ID_KEY, messageId);
    }

    public string GetDebugText()
    {
        return "messageId=" + messageId;
    }
}
