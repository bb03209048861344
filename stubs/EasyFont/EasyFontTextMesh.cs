// Stand-in for Easy Font (text mesh asset): a text mesh that keeps its text and colours.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    [SerializeField] private string text = "";
    [SerializeField] private Color fontColorTop = Color.white;
    [SerializeField] private Color fontColorBottom = Color.white;

    public string Text
    {
        get { return text; }
        set { text = value ?? ""; }
    }

    /// <summary>Colours the whole text: the top and bottom gradient colours both take the colour.</summary>
    public void SetColor(Color color)
    {
        fontColorTop = color;
        fontColorBottom = color;
    }
}
