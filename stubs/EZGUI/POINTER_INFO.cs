// Stand-in for EZ GUI (UI kit): the pointer event that a control receives.

public struct POINTER_INFO
{
    public enum INPUT_EVENT
    {
        NO_CHANGE,
        PRESS,
        RELEASE,
        TAP,
        MOVE,
        MOVE_OFF,
        RELEASE_OFF,
        DRAG
    }

    /// <summary>What happened to the pointer over the control; NO_CHANGE while it is held still.</summary>
    public INPUT_EVENT evt;
}
