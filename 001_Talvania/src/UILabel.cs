using UnityEngine;

/// <summary>
/// A text label of the interface: its text can come from a localization key and its colour from a
/// ColorType, both applied at Start.
/// </summary>
public class UILabel : SpriteText
{
    public ColorType colorType;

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

    public bool IsVisible
    {
        get { return gameObject.activeSelf && !IsHidden(); }
        set
        {
            gameObject.SetActive(value);
            Hide(!value);
        }
    }

    protected virtual void Start()
    {
        SetColor(colorType);
        if (!string.IsNullOrEmpty(localizationKey))
        {
            LocalizationKey = localizationKey;
        }
    }

    public void SetColor(ColorType type)
    {
        colorType = type;
        SetColor(ColorSettings.Instance.GetColor<UILabel>(type));
    }
}
