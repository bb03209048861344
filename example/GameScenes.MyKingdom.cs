// The parts of the My Kingdom scene beside its manager and interface: the camera, the scripts the
// game finds in the scene, the templates the level copies, the scaffolding and obstacle prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class GameScenes
{
    /// <summary>The world size of a tile of the kingdom's grid.</summary>
    private const float TileSize = 3f;

    /// <summary>The scripts of the kingdom scene that stand on an object of their own.</summary>
    private static readonly Type[] MyKingdomScripts =
    {
        typeof(DragonUIWrapper), typeof(CommonMessages), typeof(UIPopUpBehaviour), typeof(DragonCommonLevelAssetManager),
        typeof(UIProvider), typeof(SpecialShop), typeof(UITroopsManager), typeof(MyKingdomCameraBehavioursController), typeof(GamingNetworkManager)
    };

    /// <summary>Fields, besides those named as prefabs, that hold a prefab the script instantiates.</summary>
    private static readonly HashSet<string> PrefabFields = new HashSet<string>
    {
        "TroopsManager.troopsMessage", "TroopsManager.messageUnitsInfo", "DragonTroopsList.itemButton"
    };

    /// <summary>The parts a scene puts in a list or row field: the script of each, in order (null for an empty slot).</summary>
    private static readonly Dictionary<string, Type[]> FieldElements = new Dictionary<string, Type[]>
    {
        { "UIMessageSelectRider.riderButtons", new[] { typeof(UIRiderButton), typeof(UIRiderButton), typeof(UIRiderButton), typeof(UIRiderButton) } },
        { "UIActiveDragonsBar.buttonsPositions", new[] { typeof(Transform), typeof(Transform), typeof(Transform) } },
        { "UIGuildContents.contentPrefabs", new[] { typeof(UIGuildEdition), typeof(UIGuildInfo), typeof(UIGuildSearch), typeof(UIGuildSendMessage), typeof(UIListOfGuilds) } },
        { "DragonTroopsList.buttonItem", new Type[11] },
        { "UIChoiceGroup.selectionElements", new[] { typeof(UIButtonBase), typeof(UIButtonBase) } }
    };

    /// <summary>The windows whose scripts set their own visibility when they wake: their prefabs are saved shown.</summary>
    private static readonly Type[] WindowsHidingOnWaking =
    {
        typeof(Shop), typeof(UIDragonBreeding), typeof(UIMessageSelectRider), typeof(UIRewardPopup), typeof(UIDragonEssenceInfo),
        typeof(UIAchievement), typeof(UIQuests), typeof(UIDailyMissions), typeof(DragonUIRecentEnemyAttacks), typeof(DragonUIMessageEgg),
        typeof(UITroopsMessage), typeof(UIRaidResultsScreen), typeof(UIReplayResultsScreen), typeof(UIMessageLogin), typeof(UIGuildPopUpMenu), typeof(UIChatPopUpMenu)
    };

    /// <summary>The buttons the kingdom's HUD prefab holds beside the ones its script references.</summary>
    private static readonly Type[] HudButtons = { typeof(HudShopButton), typeof(UILeaderboardButton), typeof(UISupportButton) };

    /// <summary>The main camera over the kingdom, the scene's scripts and the level's templates (an egg of each type).</summary>
    private static void CreateMyKingdomScripts(Transform prefabs)
    {
        Camera camera = Create<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(45, 60, 0);
        camera.transform.LookAt(new Vector3(45, 0, 45));
        foreach (Type script in MyKingdomScripts)
        {
            CreateWired(script, script.Name, null, prefabs);
        }

        Transform templates = new GameObject("Level Templates").transform;
        foreach (DragonType type in new[] { DragonType.Common, DragonType.Uncommon, DragonType.Rare, DragonType.Epic })
        {
            Set(CreateWired(typeof(DragonEgg), type + " Egg", templates, prefabs), "type", type);
        }
    }

    /// <summary>
    /// The prefabs of the scaffolding and of the obstacles that the kingdom's manager instantiates,
    /// and the data of each troop (three levels, as the server's troops have).
    /// </summary>
    private static void CreateMyKingdomPrefabs(MyKingdomManager manager, Transform prefabs)
    {
        // The obstacles: a rock that stands, the creature that walks the kingdom and the trap a hunt leaves.
        (GameObject site, GameObject rock) = CreateSiteAndRockPrefabs(manager, typeof(DragonPlaceableBuildingUnderConstruction), typeof(PlaceableObstacleBase), prefabs);
        Component creature = CreateWired(typeof(PlaceableMovingObstaclesForKingdomBase), "Creature", prefabs, prefabs);
        Set(creature, "subtype", ObstacleSubtype.Undefined);
        Component trap = CreateWired(typeof(PlaceableTrapObstacle), "Trap", prefabs, prefabs);
        Set(CreateWired(typeof(TrapObstacleBasicInfo), "Trap Info", trap.transform, prefabs), "subtype", ObstacleSubtype.TrapAvatar);
        foreach (GameObject element in new[] { site, rock, creature.gameObject, trap.gameObject })
        {
            element.AddComponent<BoxCollider>().size = new Vector3(TileSize, TileSize, TileSize);
        }
        Get<List<GameObject>>(manager.OriginalBuidings, "obstacles").AddRange(new[] { creature.gameObject, trap.gameObject });

        List<TroopGeneralData> troops = new List<TroopGeneralData>();
        foreach (TroopSubtype subtype in Enum.GetValues(typeof(TroopSubtype)))
        {
            if (subtype != TroopSubtype.Invalid)
            {
                TroopGeneralData troop = (TroopGeneralData)CreateWired(typeof(TroopGeneralData), subtype.ToString(), prefabs, prefabs);
                Set(troop, "subtype", subtype);
                Get<List<AttackerTroopGeneralDataPerLevel>>(troop, "levels").AddRange(new[] { new AttackerTroopGeneralDataPerLevel(), new AttackerTroopGeneralDataPerLevel(), new AttackerTroopGeneralDataPerLevel() });
                troops.Add(troop);
            }
        }
        Set(manager.TroopAssets, "troopsGeneralData", troops);
    }

    /// <summary>
    /// The scaffolding and the rock that a town's manager instantiates, set as its originals: the
    /// behaviour of the scene's kind on each root (a rock has one only in My Kingdom), the info on
    /// a child; and the scene's template of the scaffolding a site shows.
    /// </summary>
    private static (GameObject Site, GameObject Rock) CreateSiteAndRockPrefabs(TownManager manager, Type site, Type rock, Transform prefabs)
    {
        CreateWired(typeof(Scaffolding), "Scaffolding Template", null, prefabs);
        Component scaffolding = CreateWired(site, "Scaffolding", prefabs, prefabs);
        Set(CreateWired(typeof(DragonUnderConstructionBuildingInfo), "Scaffolding Info", scaffolding.transform, prefabs), "size", 1);
        Set(manager.OriginalBuidings, "buildingsUnderConstruction", new List<GameObject> { scaffolding.gameObject });
        GameObject stone = rock != null ? CreateWired(rock, "Rock", prefabs, prefabs).gameObject : Child<Transform>(prefabs.gameObject, "Rock").gameObject;
        Component rockInfo = CreateWired(typeof(ObstacleBasicInfo), "Rock Info", stone.transform, prefabs);
        Set(rockInfo, "subtype", ObstacleSubtype.Rock);
        Set(rockInfo, "reward", new ResourceAmount((int)ResourceType.Lumber, 25));
        Set(manager.OriginalBuidings, "obstacles", new List<GameObject> { stone });
        return (scaffolding.gameObject, stone);
    }

    /// <summary>A list or array of new objects under the parent, each holding its script (a transform is every object's own).</summary>
    private static object CreateElements(Type fieldType, Type[] scripts, string name, Transform parent, Transform prefabs, int depth)
    {
        Type elementType = fieldType.IsArray ? fieldType.GetElementType() : fieldType.GetGenericArguments()[0];
        IList elements = fieldType.IsArray ? Array.CreateInstance(elementType, scripts.Length) : (IList)Activator.CreateInstance(fieldType);
        for (int i = 0; i < scripts.Length; i++)
        {
            Component element = scripts[i] == null ? null : scripts[i] == typeof(Transform) ? Child<Transform>(parent.gameObject, name + " " + i)
                : CreateWired(scripts[i], name + " " + i, parent, prefabs, depth);
            if (fieldType.IsArray)
            {
                elements[i] = element;
            }
            else
            {
                elements.Add(element);
            }
        }
        return elements;
    }

    /// <summary>What the kingdom scene's objects hold beside their references: parts their scripts find on them.</summary>
    private static void AddMyKingdomDetails(Component component, Transform prefabs)
    {
        if (component is HudMyKingdom hud)
        {
            foreach (Type button in HudButtons)
            {
                CreateWired(button, button.Name, hud.transform, prefabs);
            }
            // The builders counter, beside the resource counters.
            CreateWired(typeof(HudBuildersIndicator), "BuildersIndicator", hud.transform, prefabs);
        }
        if (component is UIAchievementButton || component is UIQuestButton)
        {
            // The button's badge, its counter saved hidden.
            Component badge = CreateWired(component is UIQuestButton ? typeof(UIQuestsBadge) : typeof(UIAchievementsBadge), "Badge", component.transform, prefabs);
            Get<UIBadgeManager>(badge, "badge").gameObject.SetActive(false);
            if (badge is UIQuestsBadge)
            {
                Set(badge, "newQuestText", "HUD_QUEST_NEW");
                Set(badge, "questCompleteText", "HUD_QUEST_COMPLETE");
            }
        }
        if (component is UIHelpTab help)
        {
            // The support buttons of the default language (EN, which serves the rest of the world too).
            CreateWired(typeof(UISupportByLanguage), "Support EN", help.transform, prefabs);
        }
        if (component is UIDragonDenButtonsList den)
        {
            // The den's cards are held by its own list item container.
            Set(den, "itemContainerPrefab", CreateWired(typeof(UIDragonDenListItemContainer), "itemContainerPrefab", prefabs, prefabs));
        }
        if (component is MyKingdomContextualBar bar)
        {
            // A button of each type the wrapper numbers (0 to 15); cancel has a script of its own.
            List<MyKingdomContextualBar.DragonButtonInformation> buttons = new List<MyKingdomContextualBar.DragonButtonInformation>();
            for (int type = 0; type <= 15; type++)
            {
                MyKingdomContextualBar.DragonButtonInformation button = new MyKingdomContextualBar.DragonButtonInformation();
                Type script = UIWrapper.Instance != null && type == UIWrapper.Instance.GetCancelButtonType() ? typeof(UIContextualCancelButton) : typeof(UIContextualButton);
                Set(button, "type", (ContextualButtonType)type);
                Set(button, "button", CreateWired(script, "Button " + type, bar.transform, prefabs));
                buttons.Add(button);
            }
            Set(bar, "buttonsInfo", buttons.ToArray());
        }
        if (component is UIMessageSelectRider riders)
        {
            List<UIRiderButton> buttons = Get<List<UIRiderButton>>(riders, "riderButtons");
            int i = 0;
            foreach (DragonFamily family in FamilyScenes.Keys)
            {
                buttons[i++].family = family;
            }
            // The prefixes of the confirmation's title, which the family's name ends.
            Set(Get<UISelectRider>(riders, "selectRider"), "keyPopUp", "POPUP_RIDER_SELECTION_TITLE_");
            Set(Get<UISwitchRider>(riders, "switchRider"), "keyPopUp", "POPUP_RIDER_SWITCH_TITLE_");
        }
        if (component is UIBreedingTunnelPrincipalWindow breeding)
        {
            Set(Get<UIDragonInfoListContainer>(breeding, "dragon1Container"), "isForFirstDragon", true);
        }
        if (component is CommonMessages messages)
        {
            // A pop-up for each reason an edition is refused.
            List<PopUpDataByAvailability.Item> refusals = Get<List<PopUpDataByAvailability.Item>>(messages.EditionOperationValidator, "items");
            foreach (Availability reason in Enum.GetValues(typeof(Availability)))
            {
                if (reason != Availability.OK && !refusals.Exists(item => item.type == reason))
                {
                    PopUpDataByAvailability.Item refusal = new PopUpDataByAvailability.Item { type = reason };
                    refusal.data.title.localizationKey = "POPUP_" + reason + "_TITLE";
                    refusal.data.description.localizationKey = "POPUP_" + reason + "_DESCRIPTION";
                    refusal.data.enableCloseButton = true;
                    refusals.Add(refusal);
                }
            }
            // The guild's pop-ups: the leave confirmation, the mail sent, a promotion's or demotion's title.
            messages.LeaveGuildConfirm.title.localizationKey = "POPUP_LEAVE_GUILD_TITLE";
            messages.LeaveGuildConfirm.description.localizationKey = "POPUP_LEAVE_GUILD_DESCRIPTION";
            messages.GuildMessageSentSucess.title.localizationKey = "POPUP_GUILD_MESSAGE_SENT_TITLE";
            messages.GuildMessageSentSucess.description.localizationKey = "POPUP_GUILD_MESSAGE_SENT_DESCRIPTION";
            messages.GuildOrcalePromoteDemote.title.localizationKey = "POPUP_GUILD_MEMBER_TYPE_CHANGED_TITLE";
            // A leader's leave refused, and a guild mail the server refused.
            messages.UnableToLeaveGuildMessage.title.localizationKey = "POPUP_UNABLE_TO_LEAVE_GUILD_TITLE";
            messages.UnableToLeaveGuildMessage.description.localizationKey = "POPUP_UNABLE_TO_LEAVE_GUILD_DESCRIPTION";
            messages.GuildMessageSendingError.title.localizationKey = "POPUP_GUILD_MESSAGE_SENDING_ERROR_TITLE";
            messages.GuildMessageSendingError.description.localizationKey = "POPUP_GUILD_MESSAGE_SENDING_ERROR_DESCRIPTION";
            SetCommonPopUpKeys(messages);
        }
        if (component is DragonUIBuildingInfo)
        {
            // The templates of the window's title, filled with the building's name and level.
            Set(component, "informationTitleKey", "BUILDING_INFO_TITLE");
            Set(component, "upgradeTitleKey", "BUILDING_UPGRADE_TITLE");
        }
        if (component is SummonItemQueueTrainingTroop)
        {
            Set(component, "keyQueueHoldOn", "SUMMON_QUEUE_HOLD_ON");
        }
        if (component is UISpecialPackageGnomeButton)
        {
            Set(component, "packageName", "Gnome");
        }
        if (component is BasicElementInfo)
        {
            // The element's sounds play from its info.
            component.gameObject.AddComponent<AudioSource>();
        }
        if (component is GnomeChaletBasicInfo)
        {
            AddWired(component.gameObject, prefabs, typeof(GnomeChaletAvailabilityEffect));
        }
        if (component is DragonGnome)
        {
            component.gameObject.AddComponent<Animation>();
        }
        if (component is ObstacleModelData)
        {
            component.gameObject.AddComponent<Animation>();
            component.gameObject.AddComponent<NavMeshAgent>();
            // The creature's info, and its reward once hunted.
            Set(AddWired(component.gameObject, prefabs, typeof(BasicMovingObstacleInfo)), "reward", new ResourceAmount((int)ResourceType.Lumber, 25));
        }
        if (component is UITroopsMessage troops)
        {
            // The window's list of troops, a button each.
            CreateWired(typeof(DragonTroopsList), "Troops List", troops.transform, prefabs);
        }
        if (component is UIDragonDenItemButton card)
        {
            // The card's info panel (0, the initial one) and its buttons panel (1, saved hidden, with
            // the level-up, evolve and sacrifice buttons), under its panel manager.
            UIPanelManager manager = Get<UIPanelManager>(card, "manager");
            List<UIPanel> panels = Get<List<UIPanel>>(card, "panels");
            for (int i = 0; i < 2; i++)
            {
                panels.Add(Child<UIPanel>(manager.gameObject, "Panel " + i));
                panels[i].index = i;
            }
            manager.initialPanel = panels[0];
            foreach (string button in new[] { "dragonDenButtonLevelUp", "dragonDenButtonEvolve", "dragonDenButtonSacrifice" })
            {
                Get<Component>(card, button).transform.parent = panels[1].transform;
            }
            panels[1].gameObject.SetActive(false);
        }
        if (component is DragonButtonTroop || component is UIRankingPlayerListItem || component is UIRankingGuildListItem || component is UIGuildItemInfo || component is UIGuildMemberListItem)
        {
            AddWired(component.gameObject, prefabs, typeof(UIListItemContainer));
        }
    }

    /// <summary>The keys of the confirmations and errors of every scene's common messages.</summary>
    private static void SetCommonPopUpKeys(CommonMessages messages)
    {
        Dictionary<string, PopUpData> popUps = new Dictionary<string, PopUpData>
        {
            { "CANCEL_BUILDING_TIME_GATE", messages.CancelBuildingTimeGate },
            { "CANCEL_OBSTACLE_TIME_GATE", messages.CancelObstacleTimeGate },
            { "RESOURCE_PURCHASE_CONFIRMATION_TO_SHOP", messages.ResourcePurchaseConfirmationToShop },
            { "STORE_ERROR", messages.StoreError },
            { "PURCHASE_ERROR", messages.PurchaseError },
            { "DISABLED_DEVICE", messages.DisabledDevice },
            { "NOT_ENOUGH_ESSENCE", messages.NotEnoughEssence },
            { "HEAL_FINISH_NOW_CONFIRMATION", messages.HealFinishNowConfirmation },
            { "SACRIFICE_CONFIRMATION", messages.SacrificeConfirmation },
            { "RETREAT_CONFIRMATION", messages.RetreatConfirmation },
            { "CLOSE_SPECIAL_PACKAGE_CONFIRMATION", messages.CloseSpecialPackageConfirmation },
            { "CLOSE_SPECIAL_PACKAGE_LAST_TIME_CONFIRMATION", messages.CloseSpecialPackageLastTimeConfirmation }
        };
        foreach (KeyValuePair<string, PopUpData> popUp in popUps)
        {
            popUp.Value.title.localizationKey = "POPUP_" + popUp.Key + "_TITLE";
            popUp.Value.description.localizationKey = "POPUP_" + popUp.Key + "_DESCRIPTION";
        }
        // The rider's confirmation is titled by the rider window.
        messages.RiderSelectionConfirmation.description.localizationKey = "POPUP_RIDER_SELECTION_DESCRIPTION";
    }

    /// <summary>A prefab saved hidden: its object, and a window's content panel.</summary>
    private static void HideSaved(Component prefab)
    {
        prefab.gameObject.SetActive(false);
        if (prefab is UIPopUpBase)
        {
            Get<GameObject>(prefab, "containerPanel").SetActive(false);
        }
    }

    /// <summary>Another script on the object, its serialized fields given as a scene file gives them.</summary>
    private static Component AddWired(GameObject owner, Transform prefabs, Type type)
    {
        Component component = owner.AddComponent(type);
        FillSerializedDefaults(component, 0);
        Wire(component, owner, prefabs, 0);
        return component;
    }
}
