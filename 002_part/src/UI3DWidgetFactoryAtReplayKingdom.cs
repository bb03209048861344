/*
 * Same pattern for replays: dragons get a HudSceneDragon and, in place of the base troop HUD
 * setup, receive the skill icon prefab. Other elements use the base factory behaviour.
 */
using UnityEngine;

public class UI3DWidgetFactoryAtReplayKingdom : UI3DWidgetFactoryAtReplayTown
{
    public const string ASSET_NAME = "UI-WidgetFactoryAtReplayTown";

    [SerializeField] private UIDragonSkillIcon dragonSkillIconPrefab;

    protected override HudSceneElement CreateElementHud(SceneElementForReplay element)
    {
        if (element as DragonAtReplayKingdom)
        {
            var hudObject = new GameObject("Hud");
            return hudObject.AddComponent<HudSceneDragon>();
        }
        return base.CreateElementHud(element);
    }

    protected override void SetUpTroopHud(ref HudSceneElement hud, SceneElementForReplay element)
    {
        // The cast relies on CreateElementHud having produced a HudSceneDragon for this element;
        // otherwise it yields null.
        if (element as DragonAtReplayKingdom)
        {
            (hud as HudSceneDragon).SetUpDragonSkill(dragonSkillIconPrefab);
        }
        else
        {
            base.SetUpTroopHud(ref hud, element);
        }
    }
}
