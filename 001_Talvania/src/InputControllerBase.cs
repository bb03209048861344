using UnityEngine;

/// <summary>
/// A way for the player to steer: a movement direction and three commands, each started, held and
/// ended. A controller reads input only while active.
/// </summary>
public abstract class InputControllerBase : MonoBehaviour
{
    [SerializeField]
    private InputControllerAvailability availability = InputControllerAvailability.OnBothBuilds;

    /// <summary>
    /// The builds the controller is made for.
    /// </summary>
    public InputControllerAvailability Availability
    {
        get { return availability; }
    }

    public abstract Vector3 MovementDirection { get; }

    public abstract bool IsStartingCommand1 { get; }

    public abstract bool IsCommand1Active { get; }

    public abstract bool IsEndingCommand1 { get; }

    public abstract bool IsStartingCommand2 { get; }

    public abstract bool IsCommand2Active { get; }

    public abstract bool IsEndingCommand2 { get; }

    public abstract bool IsStartingCommand3 { get; }

    public abstract bool IsCommand3Active { get; }

    public abstract bool IsEndingCommand3 { get; }

    public virtual void Activate(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
