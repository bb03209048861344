/*
 * Global chat text message; its body adds the sender's current language and the text to the
 * userId.
 */
using System.Collections;

public class TextMessage : Message
{
    private string text;

    public TextMessage (string userId, string text) : base(userId) 
    {
        this.text = text;
    }

    protected override ChatMessageType Type {
        get { return ChatMessageType.Text; }
    }

    protected override Hashtable GetMessageBody ()
    {
        Hashtable messageBody = base.GetMessageBody();
        // The language is read when the body is built, not when the message is constructed.
        messageBody["language"] = Locator.LangClient.CurrentLang.ToString();
        messageBody ["text"] = text;
        return messageBody;
    }
}
