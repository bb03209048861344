using UnityEngine;

/// <summary>
/// What shows that an element of the player's town is selected, and where it would go while the
/// player moves it. The element it belongs to gives the model the effects act on.
/// </summary>
[System.Serializable]
public class ElementSelectionEffect
{
    [System.Serializable]
    public class Params
    {
        /// <summary>
        /// How fast the model's material goes back and forth while it is selected.
        /// </summary>
        public float mtrlAnimSpeed = 2f;
    }

    [SerializeField]
    private Params effectParams = new Params();

    protected PlaceableElement parent;

    protected Params EffectParams
    {
        get { return effectParams; }
    }

    protected Transform MainModel
    {
        get { return parent.MainModel; }
    }

    /// <summary>
    /// The model whose material fades while the element is moved.
    /// </summary>
    protected Transform AnimationTarget
    {
        get { return parent.MainModel; }
    }

    /// <summary>
    /// Shows or hides the grid under the element.
    /// </summary>
    public virtual bool IsShowingGrid
    {
        set { }
    }

    public void Initialize(PlaceableElement parent)
    {
        this.parent = parent;
    }

    public virtual void Update(bool isSelected)
    {
        if (isSelected && parent.IsMoving)
        {
            UpdateRelocationValues();
        }
    }

    public virtual void OnSelected()
    {
    }

    public virtual void OnDeselected()
    {
    }

    /// <summary>
    /// Called every frame while the element is moved.
    /// </summary>
    protected virtual void UpdateRelocationValues()
    {
    }
}
