using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The colour of each ColorType, for labels, buttons and text fields, loaded lazily from Resources
/// under ASSET_NAME. A colour not listed is white.
/// </summary>
public class ColorSettings : ScriptableObject
{
    public const string ASSET_NAME = "ColorSettings";

    private static ColorSettings instance;

    [Serializable]
    public class NamedColor
    {
        public ColorType type;
        public Color color = Color.white;
    }

    /// <summary>
    /// The color of the ground under a selected element, in each family's kingdom.
    /// </summary>
    [Serializable]
    public class GroundColors
    {
        public Color ColorSelectedAtAirKingdom = Color.white;
        public Color ColorSelectedAtEarthingdom = Color.white;
        public Color ColorSelectedAtFireKingdom = Color.white;
        public Color ColorSelectedAtWaterKingdom = Color.white;
    }

    /// <summary>
    /// The colors of a selected building.
    /// </summary>
    [Serializable]
    public class SelectedBuildingColors
    {
        /// <summary>
        /// The building is where it can't go.
        /// </summary>
        public Color ColorInvalid = Color.red;
    }

    [SerializeField]
    private GroundColors groundColor = new GroundColors();
    [SerializeField]
    private SelectedBuildingColors selectedBuildingColor = new SelectedBuildingColors();
    [SerializeField]
    private List<NamedColor> labelColors = new List<NamedColor>();
    [SerializeField]
    private List<NamedColor> buttonColors = new List<NamedColor>();
    [SerializeField]
    private List<NamedColor> textFieldColors = new List<NamedColor>();
    [SerializeField]
    private List<ColorType> airTroopColors = new List<ColorType>();

    public static ColorSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load(ASSET_NAME) as ColorSettings;
            }
            return instance;
        }
    }

    public GroundColors GroundColor
    {
        get { return groundColor; }
    }

    public SelectedBuildingColors SelectedBuildingColor
    {
        get { return selectedBuildingColor; }
    }

    /// <summary>
    /// T is the kind of control coloured: UITextField, a button (UIButtonBase), or else a label.
    /// </summary>
    public Color GetColor<T>(ColorType type)
    {
        List<NamedColor> colors = labelColors;
        if (typeof(UITextField).IsAssignableFrom(typeof(T)))
        {
            colors = textFieldColors;
        }
        else if (typeof(UIButtonBase).IsAssignableFrom(typeof(T)))
        {
            colors = buttonColors;
        }
        NamedColor found = colors.Find(delegate(NamedColor c) { return c.type == type; });
        return found != null ? found.color : Color.white;
    }

    /// <summary>
    /// The colour of a dragon type, by the type's number; White when not listed.
    /// </summary>
    public ColorType GetAirTroopColor(int type)
    {
        return type >= 0 && type < airTroopColors.Count ? airTroopColors[type] : ColorType.White;
    }
}
