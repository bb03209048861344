using UnityEngine;

/// <summary>
/// Reads the device's input once a frame for everyone. It is made the first time it is asked for.
/// </summary>
public class InputManager : MonoBehaviour
{
    private static InputManager instance;

    private InputDevice inputDevice = new InputDevice();

    public static InputManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("InputManager").AddComponent<InputManager>();
            }
            return instance;
        }
    }

    public InputDevice InputDevice
    {
        get { return inputDevice; }
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    private void Update()
    {
        inputDevice.Update();
    }
}
