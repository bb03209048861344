/*
 * Service locator for the full player's-kingdom UI. Initialize registers 26 serialized prefabs by
 * type, and InstantiateServices creates 22 of them at once, parented under the transform given to
 * Initialize. The guild oracle, chat, leaderboards and recent-enemy-attacks windows are registered
 * but not pre-created. The base GetService builds each of these on its first request and caches
 * it. DragonUIForMyKingdom holds this locator and activates the raid inbox and egg-stolen manager
 * after they are created.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable, so the locator and its prefab fields can be set in the inspector as a field of the
/// kingdom UI.
/// </summary>
[Serializable]
public class LocatorForUI : LocatorForUIBase
{
    /// <summary>
    /// Each field below is a prefab, not a scene object. A copy is made from it in
    /// InstantiateServices or when the service is first requested.
    /// </summary>
    [SerializeField]
    private UIBuildingInfo BuildingInfo;

    [SerializeField]
    private Shop Shop;

    [SerializeField]
    private UIGuildOracle GuildOracle;

    [SerializeField]
    private DragonUIMessageEggStolenManager MessageEggStolenManager;

    [SerializeField]
    private UIAchievement Achievement;

    [SerializeField]
    private UIDragonBreeding DragonBreeding;

    [SerializeField]
    private UIMessageSelectRider MessageSelectRider;

    [SerializeField]
    private UILeaderboards Leaderboards;

    [SerializeField]
    private UISettings Settings;

    [SerializeField]
    private UIRewardPopup RewardPopup;

    [SerializeField]
    private UIDragonEvolutionWindow EvolutionWindow;

    [SerializeField]
    private UIEvolveDragonPopup EvolvePopUp;

    [SerializeField]
    private UIDragonInfo DragonInfo;

    [SerializeField]
    private UIGizmos Gizmos;

    [SerializeField]
    private UIGizmosShop GizmosShop;

    [SerializeField]
    private UIDragonDen DragonDen;

    [SerializeField]
    private UIGuildPopUpMenu GuildPopUpMenu;

    [SerializeField]
    private UIChatPopUpMenu ChatPopUpMenu;

    [SerializeField]
    private UIChat Chat;

    [SerializeField]
    private UIGoToRaidWindow GoToRaidWindow;

    [SerializeField]
    private UIRecentEnemyAttacks RecentEnemyAttacks;

    [SerializeField]
    private UIRaidHistoryInbox RaidHistoryInbox;

    [SerializeField]
    private UIQuests Quests;

    [SerializeField]
    private UISpecialPackages SpecialPackages;

    [SerializeField]
    private UIDailyMissions DailyMissions;

    [SerializeField]
    private UIDragonEssenceInfo EssenceInfo;

    public override void Initialize(Transform parent)
    {
        // This must run first: the base stores the parent and creates fresh, empty dictionaries,
        // and Add would fail on a null dictionary. Calling Initialize again discards any earlier
        // instances held in the dictionaries.
        base.Initialize(parent);
        servicesPrefab.Add(typeof(UIBuildingInfo), BuildingInfo);
        servicesPrefab.Add(typeof(Shop), Shop);
        // Registered only; no instance exists until GetService<UIGuildOracle> is first called.
        servicesPrefab.Add(typeof(UIGuildOracle), GuildOracle);
        servicesPrefab.Add(typeof(DragonUIMessageEggStolenManager), MessageEggStolenManager);
        servicesPrefab.Add(typeof(UIAchievement), Achievement);
        servicesPrefab.Add(typeof(UIDragonBreeding), DragonBreeding);
        servicesPrefab.Add(typeof(UIMessageSelectRider), MessageSelectRider);
        // Chat is also created on first request, since InstantiateServices does not build it.
        servicesPrefab.Add(typeof(UIChat), Chat);
        // Leaderboards is created lazily, the first time UILeaderboardButton asks the locator for
        // it.
        servicesPrefab.Add(typeof(UILeaderboards), Leaderboards);
        servicesPrefab.Add(typeof(UISettings), Settings);
        servicesPrefab.Add(typeof(UIRewardPopup), RewardPopup);
        servicesPrefab.Add(typeof(UIDragonEvolutionWindow), EvolutionWindow);
        servicesPrefab.Add(typeof(UIEvolveDragonPopup), EvolvePopUp);
        servicesPrefab.Add(typeof(UIDragonInfo), DragonInfo);
        servicesPrefab.Add(typeof(UIGizmos), Gizmos);
        servicesPrefab.Add(typeof(UIGizmosShop), GizmosShop);
        servicesPrefab.Add(typeof(UIDragonDen), DragonDen);
        servicesPrefab.Add(typeof(UIGuildPopUpMenu), GuildPopUpMenu);
        servicesPrefab.Add(typeof(UIChatPopUpMenu), ChatPopUpMenu);
        servicesPrefab.Add(typeof(UIGoToRaidWindow), GoToRaidWindow);
        // The recent-attacks window is built on demand, for example when InitializeMessage in
        // DragonUIForMyKingdom finds unnotified raids.
        servicesPrefab.Add(typeof(UIRecentEnemyAttacks), RecentEnemyAttacks);
        servicesPrefab.Add(typeof(UIRaidHistoryInbox), RaidHistoryInbox);
        servicesPrefab.Add(typeof(UIQuests), Quests);
        servicesPrefab.Add(typeof(UISpecialPackages), SpecialPackages);
        servicesPrefab.Add(typeof(UIDailyMissions), DailyMissions);
        servicesPrefab.Add(typeof(UIDragonEssenceInfo), EssenceInfo);
    }

    public override void InstantiateServices()
    {
        // Each GetInstance clones the registered prefab under the parent. Add throws on duplicate
        // keys, so this must run once per Initialize, and before any GetService call for these
        // types caches an instance first.
        servicesInstance.Add(typeof(UIBuildingInfo), GetInstance<UIBuildingInfo>());
        servicesInstance.Add(typeof(Shop), GetInstance<Shop>());
        servicesInstance.Add(typeof(DragonUIMessageEggStolenManager), GetInstance<DragonUIMessageEggStolenManager>());
        servicesInstance.Add(typeof(UIAchievement), GetInstance<UIAchievement>());
        servicesInstance.Add(typeof(UIDragonBreeding), GetInstance<UIDragonBreeding>());
        servicesInstance.Add(typeof(UIMessageSelectRider), GetInstance<UIMessageSelectRider>());
        servicesInstance.Add(typeof(UISettings), GetInstance<UISettings>());
        servicesInstance.Add(typeof(UIRewardPopup), GetInstance<UIRewardPopup>());
        servicesInstance.Add(typeof(UIDragonEvolutionWindow), GetInstance<UIDragonEvolutionWindow>());
        servicesInstance.Add(typeof(UIEvolveDragonPopup), GetInstance<UIEvolveDragonPopup>());
        servicesInstance.Add(typeof(UIDragonInfo), GetInstance<UIDragonInfo>());
        servicesInstance.Add(typeof(UIGizmos), GetInstance<UIGizmos>());
        servicesInstance.Add(typeof(UIGizmosShop), GetInstance<UIGizmosShop>());
        servicesInstance.Add(typeof(UIDragonDen), GetInstance<UIDragonDen>());
        servicesInstance.Add(typeof(UIGuildPopUpMenu), GetInstance<UIGuildPopUpMenu>());
        servicesInstance.Add(typeof(UIChatPopUpMenu), GetInstance<UIChatPopUpMenu>());
        servicesInstance.Add(typeof(UIGoToRaidWindow), GetInstance<UIGoToRaidWindow>());
        servicesInstance.Add(typeof(UIRaidHistoryInbox), GetInstance<UIRaidHistoryInbox>());
        servicesInstance.Add(typeof(UIQuests), GetInstance<UIQuests>());
        servicesInstance.Add(typeof(UISpecialPackages), GetInstance<UISpecialPackages>());
        servicesInstance.Add(typeof(UIDailyMissions), GetInstance<UIDailyMissions>());
        servicesInstance.Add(typeof(UIDragonEssenceInfo), GetInstance<UIDragonEssenceInfo>());
    }
}
