/// <summary>
/// Global chat tab: it accepts only TextUserMessage instances, sends the textfield content as a
/// TextMessage and clears the field after sending. Gizmo sends do nothing here.
/// </summary>
public class UIChatGlobal : UIChatBase
{
    protected override ChatHistoryType ChatHistoryType
    {
        get { return ChatHistoryType.Global; }
    }
    
    protected override bool MessageCanBeAdded(IChatMessage message)
    {
        return (message as TextUserMessage) != null;
    }
    
    protected override void SendMessage()
    {
        if (CanSendMessage)
        {
            Locator.Chat.Send(new TextMessage(UserId, textfield.text));
            textfield.Text = string.Empty;
        }
    }

    protected override void OnSendGizmo(string id)
    {
        //Empty on Purpose:
    }
}
