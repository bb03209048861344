// Stand-in for EZ GUI (UI kit): a control that takes keyboard focus and text (the text field).

public interface IKeyFocusable
{
    void GotFocus();

    void LostFocus();

    /// <summary>Takes text as typed by the user; returns the text the control keeps.</summary>
    string SetInputText(string inputText, ref int insertionPoint);
}
