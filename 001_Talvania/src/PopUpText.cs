using System;

/// <summary>
/// A text of a pop-up, given by its localization key.
/// </summary>
[Serializable]
public class PopUpText
{
    public string localizationKey;

    public string Text
    {
        get { return UITools.GetLocalizedCopy(localizationKey); }
    }

    /// <summary>
    /// The text with "{0}", "{1}"... replaced by the replacements in order.
    /// </summary>
    public string GetFormattedText(string[] replacements)
    {
        return UITools.GetFormattedText(Text, replacements);
    }

    public PopUpText Clone()
    {
        PopUpText clone = new PopUpText();
        clone.localizationKey = localizationKey;
        return clone;
    }
}
