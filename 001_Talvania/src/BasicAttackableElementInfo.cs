/// <summary>
/// The data of an element that can be attacked in a raid: its health.
/// </summary>
public abstract class BasicAttackableElementInfo : BasicElementInfo
{
    public abstract int MaxHealth { get; }

    /// <summary>
    /// True once the element was destroyed in a raid.
    /// </summary>
    public bool IsDestroyed
    {
        get
        {
            AttackableElement attackable = ElementBehaviour as AttackableElement;
            return attackable != null && attackable.IsDead;
        }
    }

    public override void OnLoaded(ElementLoadingData data)
    {
        OnBasicAttackableElementLoaded(data);
    }

    /// <summary>
    /// The loading step every attackable element shares; subclasses that set up more before it
    /// call it from their own OnLoaded.
    /// </summary>
    protected void OnBasicAttackableElementLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
    }
}
