using UnityEngine;

/// <summary>
/// An element of the defender's town placed on the grid: a building or a building under
/// construction. Its data sits in the basic info component of its model.
/// </summary>
public abstract class AttackablePlacedElement : AttackableElement
{
    private BasicElementInfo basicInfo;

    public BasicElementInfo BasicInfo
    {
        get
        {
            if (basicInfo == null)
            {
                basicInfo = GetComponentInChildren<BasicElementInfo>();
            }
            return basicInfo;
        }
    }

    public BasicAttackableElementInfo BasicAttackableInfo
    {
        get { return BasicInfo as BasicAttackableElementInfo; }
    }

    /// <summary>
    /// Placed elements belong to the defender.
    /// </summary>
    public override Faction Faction
    {
        get { return Faction.Enemy; }
    }

    public override int MaxHealth
    {
        get { return BasicAttackableInfo.MaxHealth; }
    }

    public virtual void OnLoaded(ElementLoadingData data)
    {
        ID = data.id;
        OnElementLoaded();
    }

    /// <summary>
    /// An element loaded without data takes its ID from its basic info.
    /// </summary>
    protected override void OnElementLoaded()
    {
        if (string.IsNullOrEmpty(ID))
        {
            ID = BasicInfo.ElementID;
        }
        base.OnElementLoaded();
    }
}
