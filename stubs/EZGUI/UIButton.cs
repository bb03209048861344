// Stand-in for EZ GUI (UI kit): a button that keeps its text and state and fires its delegates when pressed.
using UnityEngine;

public class UIButton : AutoSpriteControlBase
{
    public enum CONTROL_STATE
    {
        NORMAL,
        OVER,
        ACTIVE,
        DISABLED
    }

    /// <summary>The pointer event on which the button counts as pressed and fires its value-changed delegates.</summary>
    public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

    private CONTROL_STATE state = CONTROL_STATE.NORMAL;

    public CONTROL_STATE controlState
    {
        get { return controlIsEnabled ? state : CONTROL_STATE.DISABLED; }
    }

    public override bool controlIsEnabled
    {
        get { return base.controlIsEnabled; }
        set
        {
            base.controlIsEnabled = value;
            state = CONTROL_STATE.NORMAL;
        }
    }

    /// <summary>
    /// Presses the button as a tap by the user would: a PRESS event, then a TAP, through the same input
    /// path (state, input delegates, value-changed delegates on whenToInvoke).
    /// </summary>
    public void Press()
    {
        POINTER_INFO ptr = new POINTER_INFO();
        ptr.evt = POINTER_INFO.INPUT_EVENT.PRESS;
        OnInput(ref ptr);
        ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
        OnInput(ref ptr);
    }

    public override void OnInput(ref POINTER_INFO ptr)
    {
        if (!AcceptsInput())
        {
            return;
        }
        switch (ptr.evt)
        {
            case POINTER_INFO.INPUT_EVENT.PRESS:
            case POINTER_INFO.INPUT_EVENT.DRAG:
                state = CONTROL_STATE.ACTIVE;
                break;
            case POINTER_INFO.INPUT_EVENT.MOVE:
                state = CONTROL_STATE.OVER;
                break;
            case POINTER_INFO.INPUT_EVENT.TAP:
            case POINTER_INFO.INPUT_EVENT.RELEASE:
            case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
            case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
                state = CONTROL_STATE.NORMAL;
                break;
        }
        base.OnInput(ref ptr);
        if (ptr.evt == whenToInvoke)
        {
            RaiseValueChanged();
        }
    }
}
