/// <summary>
/// A gizmo the player owns: the gift's id, who sent it and the gizmo it is.
/// </summary>
public interface IGizmoData
{
    string Id { get; }

    string SenderName { get; }

    GizmoData Data { get; }
}
