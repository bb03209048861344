using System;

/// <summary>
/// A gizmo being used: its data and the id of the chat message that brought it. onUsed runs once
/// the gizmo has been applied.
/// </summary>
public abstract class Gizmo
{
    public Action onUsed;

    protected GizmoData data;
    protected string messageId;

    public Gizmo(GizmoData data, string messageId)
    {
        this.data = data;
        this.messageId = messageId;
    }

    public abstract void Use();
}
