/*
 * Wraps one incoming global chat message, parsed from the message entry into a TextUserMessage.
 */
using System.Collections;

public class TextMessageNotification : Notification
{
    private const string MESSAGE = "message";

    public TextUserMessage Message { get; private set; }

    public override void Populate(Hashtable hashtable)
    {
        Message = new TextUserMessage((Hashtable) hashtable[MESSAGE]);
    }
}
