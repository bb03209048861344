// Stand-in for EZ GUI (UI kit): a text field that keeps its text and focus, runs its validation on typed text and fires its focus and commit delegates.
using UnityEngine;

public class UITextField : AutoSpriteControlBase, IKeyFocusable
{
    /// <summary>Sees each edit; returns the text the field keeps and may move the insertion point.</summary>
    public delegate string ValidationDelegate(UITextField field, string text, ref int insertionPoint);

    public delegate void FocusDelegate(UITextField field);

    public bool showCaretOnMobile = true;

    private bool focused;
    private ValidationDelegate validationDelegate;
    private FocusDelegate focusDelegate;
    private EZKeyboardCommitDelegate commitDelegate;

    /// <summary>The text as it stands (the same as Text).</summary>
    public string text
    {
        get { return Text; }
    }

    public bool hasFocus
    {
        get { return focused; }
    }

    public void AddValidationDelegate(ValidationDelegate del)
    {
        validationDelegate += del;
    }

    public void AddFocusDelegate(FocusDelegate del)
    {
        focusDelegate += del;
    }

    public void SetCommitDelegate(EZKeyboardCommitDelegate del)
    {
        commitDelegate = del;
    }

    public void AddCommitDelegate(EZKeyboardCommitDelegate del)
    {
        commitDelegate += del;
    }

    public void RemoveCommitDelegate(EZKeyboardCommitDelegate del)
    {
        commitDelegate -= del;
    }

    /// <summary>A tap on the field gives it the keyboard focus.</summary>
    public override void OnInput(ref POINTER_INFO ptr)
    {
        if (!AcceptsInput())
        {
            return;
        }
        base.OnInput(ref ptr);
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GotFocus();
        }
    }

    /// <summary>The field takes the keyboard focus; the focus delegates are told.</summary>
    public void GotFocus()
    {
        if (!AcceptsInput())
        {
            return;
        }
        focused = true;
        if (focusDelegate != null)
        {
            focusDelegate(this);
        }
    }

    public void LostFocus()
    {
        focused = false;
    }

    /// <summary>
    /// Takes text as the keyboard delivers it: the validation delegates see it first and their answer is
    /// kept; the value-changed delegates are then told.
    /// </summary>
    public string SetInputText(string inputText, ref int insertionPoint)
    {
        string newText = inputText ?? "";
        if (validationDelegate != null)
        {
            newText = validationDelegate(this, newText, ref insertionPoint);
        }
        Text = newText;
        RaiseValueChanged();
        return Text;
    }

    /// <summary>Empties the field.</summary>
    public virtual void Clear()
    {
        Text = "";
    }
}
