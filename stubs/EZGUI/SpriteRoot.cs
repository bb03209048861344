// Stand-in for EZ GUI (UI kit): the base of sprites and controls, keeping size, colour and hidden state.
using UnityEngine;

public abstract class SpriteRoot : MonoBehaviour
{
    public float width;
    public float height;
    public Color color = Color.white;

    [SerializeField] private bool hidden;

    /// <summary>A sprite is drawn by a renderer on its object; one is added if the object has none.</summary>
    protected virtual void Awake()
    {
        if (GetComponent<Renderer>() == null)
        {
            gameObject.AddComponent<MeshRenderer>();
        }
    }

    public virtual void SetColor(Color newColor)
    {
        color = newColor;
    }

    public virtual void SetSize(float newWidth, float newHeight)
    {
        width = newWidth;
        height = newHeight;
    }

    /// <summary>
    /// Works the size out again from the texture in use; without textures the size set last is kept.
    /// </summary>
    public virtual void CalcSize()
    {
        SetSize(width, height);
    }

    /// <summary>Hides or shows the sprite: its renderer, if it has one, is switched off or on.</summary>
    public virtual void Hide(bool tf)
    {
        hidden = tf;
        Renderer spriteRenderer = GetComponent<Renderer>();
        if (spriteRenderer != null)
        {
            spriteRenderer.enabled = !tf;
        }
    }

    public bool IsHidden()
    {
        return hidden;
    }
}
