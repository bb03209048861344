// Stand-in for EZ GUI (UI kit): a text label that keeps its text, colour and hidden state.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    public Color color = Color.white;

    [SerializeField] private string text = "";
    [SerializeField] private bool hidden;

    /// <summary>Text is drawn by a renderer on its object; one is added if the object has none.</summary>
    protected virtual void Awake()
    {
        if (GetComponent<Renderer>() == null)
        {
            gameObject.AddComponent<MeshRenderer>();
        }
    }

    public virtual string Text
    {
        get { return text; }
        set { text = value ?? ""; }
    }

    public virtual void SetColor(Color newColor)
    {
        color = newColor;
    }

    /// <summary>Hides or shows the text: its renderer, if it has one, is switched off or on.</summary>
    public virtual void Hide(bool tf)
    {
        hidden = tf;
        Renderer textRenderer = GetComponent<Renderer>();
        if (textRenderer != null)
        {
            textRenderer.enabled = !tf;
        }
    }

    public bool IsHidden()
    {
        return hidden;
    }
}
