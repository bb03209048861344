// Stand-in for EZ GUI (UI kit): the delegate types that controls call back through.

/// <summary>Called when a control's value changes (a button is pressed, a slider moves, text is typed).</summary>
public delegate void EZValueChangedDelegate(IUIObject obj);

/// <summary>Called with each pointer event a control receives.</summary>
public delegate void EZInputDelegate(ref POINTER_INFO ptr);

/// <summary>Called when a keyboard-focusable control commits its text (the return key).</summary>
public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);
