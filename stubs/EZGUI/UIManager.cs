// Stand-in for EZ GUI (UI kit): the UI manager, which knows whether the pointer is on a control.
using UnityEngine;

public class UIManager : MonoBehaviour
{
    private static UIManager current;
    private static bool pointerOverUI;

    /// <summary>The UI manager of the scene, or null when the scene has none.</summary>
    public static UIManager instance
    {
        get
        {
            if (current == null)
            {
                current = FindObjectOfType<UIManager>();
            }
            return current;
        }
    }

    /// <summary>True from a press on a control until the pointer is released.</summary>
    public bool DidAnyPointerHitUI()
    {
        return pointerOverUI;
    }

    protected virtual void Awake()
    {
        current = this;
    }

    internal static void NotePointerOverUI(POINTER_INFO.INPUT_EVENT evt)
    {
        switch (evt)
        {
            case POINTER_INFO.INPUT_EVENT.PRESS:
            case POINTER_INFO.INPUT_EVENT.DRAG:
                pointerOverUI = true;
                break;
            case POINTER_INFO.INPUT_EVENT.TAP:
            case POINTER_INFO.INPUT_EVENT.RELEASE:
            case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
                pointerOverUI = false;
                break;
        }
    }
}
