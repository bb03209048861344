/// <summary>
/// Abstract base that adds a MessageIdComponent for the given message id; subclasses supply Type.
/// </summary>
public abstract class GizmoTransaction : Transaction
{
    public GizmoTransaction(string messageId)
    {
        AddComponent(new MessageIdComponent(messageId));
    }
}
