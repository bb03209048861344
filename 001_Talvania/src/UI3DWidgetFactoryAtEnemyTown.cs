using UnityEngine;

/// <summary>
/// Makes the HUDs that follow the elements of a raided town. A game's factory gives its own
/// elements their own HUDs.
/// </summary>
public class UI3DWidgetFactoryAtEnemyTown : ScriptableObject
{
    /// <summary>
    /// The HUD takes its element first; a troop's HUD is then set up as a troop's.
    /// </summary>
    public HudAttackableElement CreateHud(AttackableElement element)
    {
        HudAttackableElement hud = CreateElementHud(element);
        SetUpHud(ref hud, element);
        if (element.ElementType == ElementType.Troop)
        {
            SetUpTroopHud(ref hud, element);
        }
        return hud;
    }

    protected virtual HudAttackableElement CreateElementHud(AttackableElement element)
    {
        GameObject hudObject = new GameObject("Hud");
        return hudObject.AddComponent<HudAttackableElement>();
    }

    protected virtual void SetUpHud(ref HudAttackableElement hud, AttackableElement element)
    {
        hud.SetUp(element);
    }

    /// <summary>
    /// A troop's HUD needs nothing beyond its element's here.
    /// </summary>
    protected virtual void SetUpTroopHud(ref HudAttackableElement hud, AttackableElement element)
    {
    }
}
