/*
 * Maps seven rebindable keys, read through Unity's legacy Input on every property get, to a
 * movement direction on the X/Z plane and to pressed, held and released flags for three commands.
 */
using UnityEngine;

[System.Serializable]
public class KeyboardController : InputControllerBase
{
    /// <summary>
    /// Defaults are the arrow keys and number keys 1–3, overridable in the inspector.
    /// </summary>
    [SerializeField]
    private KeyCode upKey = KeyCode.UpArrow;
    [SerializeField]
    private KeyCode downKey = KeyCode.DownArrow;
    [SerializeField]
    private KeyCode leftKey = KeyCode.LeftArrow;
    [SerializeField]
    private KeyCode rightKey = KeyCode.RightArrow;
    [SerializeField]
    private KeyCode command1Key = KeyCode.Alpha1;
    [SerializeField]
    private KeyCode command2Key = KeyCode.Alpha2;
    [SerializeField]
    private KeyCode command3Key = KeyCode.Alpha3;

    public override Vector3 MovementDirection
    {
        get
        {
            // Up/down drive X and left/right drive Z, so opposite keys held together cancel on
            // that axis.
            var direction = Vector3.zero;

            if (Input.GetKey(upKey))
            {
                direction += new Vector3(1, 0, 0);
            }

            if (Input.GetKey(downKey))
            {
                direction += new Vector3(-1, 0, 0);
            }

            if (Input.GetKey(leftKey))
            {
                direction += new Vector3(0, 0, -1);
            }

            if (Input.GetKey(rightKey))
            {
                direction += new Vector3(0, 0, 1);
            }

            // Normalizing keeps diagonals as fast as straight moves: up+right gives (1,0,1),
            // length about 1.414, normalized to about (0.707,0,0.707); the check skips zero, when
            // nothing is held or presses cancel.
            if (direction != Vector3.zero)
            {
                direction.Normalize();
            }

            return direction;
        }
    }

    /// <summary>
    /// GetKeyDown fires only on the press frame, GetKey every held frame, GetKeyUp only on the
    /// release frame; commands 2 and 3 repeat this pattern.
    /// </summary>
    public override bool IsStartingCommand1
    {
        get
        {
            return Input.GetKeyDown(command1Key);
        }
    }

    public override bool IsCommand1Active
    {
        get
        {
            return Input.GetKey(command1Key);
        }
    }

    public override bool IsEndingCommand1
    {
        get
        {
            return Input.GetKeyUp(command1Key);
        }
    }

    public override bool IsStartingCommand2
    {
        get
        {
            return Input.GetKeyDown(command2Key);
        }
    }

    public override bool IsCommand2Active
    {
        get
        {
            return Input.GetKey(command2Key);
        }
    }

    public override bool IsEndingCommand2
    {
        get
        {
            return Input.GetKeyUp(command2Key);
        }
    }

    public override bool IsStartingCommand3
    {
        get
        {
            return Input.GetKeyDown(command3Key);
        }
    }

    public override bool IsCommand3Active
    {
        get
        {
            return Input.GetKey(command3Key);
        }
    }

    public override bool IsEndingCommand3
    {
        get
        {
            return Input.GetKeyUp(command3Key);
        }
    }
}
