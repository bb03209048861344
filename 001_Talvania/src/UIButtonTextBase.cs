using UnityEngine;

/// <summary>
/// A button whose text can come from a localization key, applied at Start.
/// </summary>
public class UIButtonTextBase : UIButtonBase
{
    [SerializeField]
    private string localizationKey;

    /// <summary>
    /// Setting a key shows its localized copy; a null key is ignored.
    /// </summary>
    public string LocalizationKey
    {
        get { return localizationKey; }
        set
        {
            if (value != null)
            {
                localizationKey = value;
                Text = UITools.GetLocalizedCopy(value);
            }
        }
    }

    public override void Start()
    {
        base.Start();
        if (!string.IsNullOrEmpty(localizationKey))
        {
            LocalizationKey = localizationKey;
        }
    }
}
