// Stand-in for EZ GUI (UI kit): the base of controls, keeping text, enabled state and the input and value-changed delegates.
using UnityEngine;

public abstract class AutoSpriteControlBase : SpriteRoot, IUIObject
{
    /// <summary>The label that shows the control's text, if it has one.</summary>
    public SpriteText spriteText;

    [SerializeField] private string controlText = "";
    [SerializeField] private bool isControlEnabled = true;

    private EZValueChangedDelegate changeDelegate;
    private EZInputDelegate inputDelegate;

    public virtual string Text
    {
        get { return controlText; }
        set
        {
            controlText = value ?? "";
            if (spriteText != null)
            {
                spriteText.Text = controlText;
            }
        }
    }

    /// <summary>A disabled control ignores pointer input.</summary>
    public virtual bool controlIsEnabled
    {
        get { return isControlEnabled; }
        set { isControlEnabled = value; }
    }

    /// <summary>Hides or shows the control together with its label.</summary>
    public override void Hide(bool tf)
    {
        base.Hide(tf);
        if (spriteText != null)
        {
            spriteText.Hide(tf);
        }
    }

    public void SetValueChangedDelegate(EZValueChangedDelegate del)
    {
        changeDelegate = del;
    }

    public void AddValueChangedDelegate(EZValueChangedDelegate del)
    {
        changeDelegate += del;
    }

    public void RemoveValueChangedDelegate(EZValueChangedDelegate del)
    {
        changeDelegate -= del;
    }

    public void AddInputDelegate(EZInputDelegate del)
    {
        inputDelegate += del;
    }

    /// <summary>
    /// Takes one pointer event, as the UI manager hands it to the control under the pointer. A control
    /// that is disabled, hidden or inactive gets none; otherwise the input delegates hear of it.
    /// </summary>
    public virtual void OnInput(ref POINTER_INFO ptr)
    {
        if (!AcceptsInput())
        {
            return;
        }
        UIManager.NotePointerOverUI(ptr.evt);
        if (inputDelegate != null)
        {
            inputDelegate(ref ptr);
        }
    }

    protected bool AcceptsInput()
    {
        return controlIsEnabled && !IsHidden() && gameObject.activeInHierarchy;
    }

    protected void RaiseValueChanged()
    {
        if (changeDelegate != null)
        {
            changeDelegate(this);
        }
    }
}
