using UnityEngine;

/// <summary>
/// Gathers the inputs of every controller in a frame and passes them to an actions controller: the
/// movements add up, and a command counts when any controller gives it.
/// </summary>
public class InputsMapper
{
    private const int COMMAND_COUNT = 3;

    private Vector3 movementDirection;
    private bool[] startingCommands = new bool[COMMAND_COUNT];
    private bool[] endingCommands = new bool[COMMAND_COUNT];

    /// <summary>
    /// A missing controller gives nothing.
    /// </summary>
    public void ReadInputs(InputControllerBase controller)
    {
        if (controller == null)
        {
            return;
        }
        movementDirection += controller.MovementDirection;
        startingCommands[0] |= controller.IsStartingCommand1;
        startingCommands[1] |= controller.IsStartingCommand2;
        startingCommands[2] |= controller.IsStartingCommand3;
        endingCommands[0] |= controller.IsEndingCommand1;
        endingCommands[1] |= controller.IsEndingCommand2;
        endingCommands[2] |= controller.IsEndingCommand3;
    }

    /// <summary>
    /// The movement is kept to length 1 at most. What was read is cleared for the next frame.
    /// </summary>
    public void ExecuteActions(ActionsController actionsController)
    {
        actionsController.Move(Vector3.ClampMagnitude(movementDirection, 1f));
        for (int i = 0; i < COMMAND_COUNT; i++)
        {
            if (startingCommands[i])
            {
                actionsController.OnCommandStarted(i + 1);
            }
            if (endingCommands[i])
            {
                actionsController.OnCommandEnded(i + 1);
            }
            startingCommands[i] = false;
            endingCommands[i] = false;
        }
        movementDirection = Vector3.zero;
    }
}
