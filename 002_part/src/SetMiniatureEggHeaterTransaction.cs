/// <summary>
/// Gizmo transaction that adds an element id and a TimeComponent after the base's message id
/// component; type code 38.
/// </summary>
public class SetMiniatureEggHeaterTransaction : GizmoTransaction
{
    public SetMiniatureEggHeaterTransaction(string elementId, string messageId) : base(messageId)
    {
        AddComponent(new ElementComponent(elementId));
        AddComponent(new TimeComponent());
    }

    public override int Type
    {
        get
        {
            return 38;
        }
    }
}
