using UnityEngine;

/// <summary>
/// The controls on the screen: the virtual joystick moves, and three buttons give the commands
/// while they are held.
/// </summary>
public class VirtualGamepadController : InputControllerBase
{
    private const int COMMAND_COUNT = 3;

    [SerializeField]
    private VirtualJoystick joystick;
    [SerializeField]
    private UIButtonBase[] commandButtons = new UIButtonBase[COMMAND_COUNT];

    private bool[] wasCommandActive = new bool[COMMAND_COUNT];

    public VirtualJoystick Joystick
    {
        get { return joystick; }
    }

    public override Vector3 MovementDirection
    {
        get { return joystick != null ? joystick.Direction : Vector3.zero; }
    }

    public override bool IsStartingCommand1 { get { return IsStarting(0); } }
    public override bool IsCommand1Active { get { return IsActive(0); } }
    public override bool IsEndingCommand1 { get { return IsEnding(0); } }
    public override bool IsStartingCommand2 { get { return IsStarting(1); } }
    public override bool IsCommand2Active { get { return IsActive(1); } }
    public override bool IsEndingCommand2 { get { return IsEnding(1); } }
    public override bool IsStartingCommand3 { get { return IsStarting(2); } }
    public override bool IsCommand3Active { get { return IsActive(2); } }
    public override bool IsEndingCommand3 { get { return IsEnding(2); } }

    private bool IsActive(int index)
    {
        return index < commandButtons.Length && commandButtons[index] != null && commandButtons[index].IsStillPressed;
    }

    private bool IsStarting(int index)
    {
        return IsActive(index) && !wasCommandActive[index];
    }

    private bool IsEnding(int index)
    {
        return !IsActive(index) && wasCommandActive[index];
    }

    /// <summary>
    /// The buttons' state is kept at the end of the frame, to tell a press or a release next frame.
    /// </summary>
    private void LateUpdate()
    {
        for (int i = 0; i < COMMAND_COUNT; i++)
        {
            wasCommandActive[i] = IsActive(i);
        }
    }
}
