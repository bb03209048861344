/*
 * Extends the enemy-town widget factory so that dragons in an enemy kingdom get a dragon HUD
 * carrying an instantiated title prefab, and skip the troop HUD setup. Every other element falls
 * through to the base behaviour unchanged.
 */
using UnityEngine;

internal class UI3DWidgetFactoryAtEnemyKingdom : UI3DWidgetFactoryAtEnemyTown
{
    public const string ASSET_NAME = "UI-WidgetFactoryAtEnemyTown";

    [SerializeField] private UIDragonTitle uiDragonTitle;

    protected override HudAttackableElement CreateElementHud(AttackableElement element)
    {
        // Unity's object-to-bool conversion makes this false when the element is not a dragon,
        // because the `as` cast yields null.
        if (element as DragonAtEnemyKingdom)
        {
            var hudObject = new GameObject("Hud");
            return hudObject.AddComponent<HudAttackableDragon>();
        }
        return base.CreateElementHud(element);
    }

    protected override void SetUpHud(ref HudAttackableElement hud, AttackableElement element)
    {
        // Base setup runs first, then the title is attached; the cast relies on CreateElementHud
        // having built a HudAttackableDragon for the same element.
        base.SetUpHud(ref hud, element);
        if (element as DragonAtEnemyKingdom)
        {
            (hud as HudAttackableDragon).SetUpTitle(CreateDragonTitle());
        }
    }

    protected override void SetUpTroopHud(ref HudAttackableElement hud, AttackableElement element)
    {
        // Dragons get no troop HUD setup at all.
        if (!(element as DragonAtEnemyKingdom))
        {
            base.SetUpTroopHud(ref hud, element);
        }
    }

    private UIDragonTitle CreateDragonTitle()
    {
        return Instantiate(uiDragonTitle) as UIDragonTitle;
    }
}
