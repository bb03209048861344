/// <summary>
/// Has the same components as the miniature heater transaction (message id, element id and time)
/// and differs only in type code 39.
/// </summary>
public class SetStandardEggHeaterTransaction : GizmoTransaction
{
    public SetStandardEggHeaterTransaction(string elementId, string messageId) : base(messageId)
    {
        AddComponent(new ElementComponent(elementId));
        AddComponent(new TimeComponent());
    }

    public override int Type
    {
        get
        {
            return 39;
        }
    }
}
