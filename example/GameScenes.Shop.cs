// My Kingdom's shop as its prefab holds it (its sections, their item prefabs and the shop's
// inspector lists), and the HUD's button that opens it. Nothing here runs game logic.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class GameScenes
{
    /// <summary>The buildings the shop offers, in the order its prefab lists them.</summary>
    public static readonly BuildingSubtype[] ShopBuildings =
    {
        BuildingSubtype.LumberMill, BuildingSubtype.LumberDepot, BuildingSubtype.IronMine, BuildingSubtype.IronDepot,
        BuildingSubtype.BrightsteelLab, BuildingSubtype.BrightsteelDepot, BuildingSubtype.GnomeChalet, BuildingSubtype.SummoningPortal,
        BuildingSubtype.MessHall, BuildingSubtype.BootCamp, BuildingSubtype.GuildOracle, BuildingSubtype.DragonDen,
        BuildingSubtype.BreedingTunnel, BuildingSubtype.DragonNest, BuildingSubtype.Drakecapult, BuildingSubtype.TrollTower,
        BuildingSubtype.GoblinSilo, BuildingSubtype.PowerTower, BuildingSubtype.SniperBarricade, BuildingSubtype.ShacklePeak,
        BuildingSubtype.Wall, BuildingSubtype.DragonBarrier, BuildingSubtype.IcePillar, BuildingSubtype.InfernoRidge,
        BuildingSubtype.PolymorphTower
    };

    /// <summary>
    /// The shop's content under its prefab's panel, its inspector lists, the HUD's shop button, and
    /// what the purchases need of the scene.
    /// </summary>
    private static void CreateShop(MyKingdomManager manager, Transform prefabs)
    {
        DragonUIForMyKingdom ui = UnityEngine.Object.FindObjectOfType<DragonUIForMyKingdom>();
        DragonShop shop = (DragonShop)Get<Shop>(Get<LocatorForUI>(ui, "serviceLocator"), "Shop");
        OrderBuildingsInShop order = new OrderBuildingsInShop { ShopCategory = ShopCategory.ResourceBuildings };
        Set(order, "listOrderBuildingsSubtypes", new List<BuildingSubtype>(ShopBuildings));
        Set(shop, "orderBuildingsInShop", new List<OrderBuildingsInShop> { order });
        List<UIShopBuildingDictionaryElement> pictures = new List<UIShopBuildingDictionaryElement>();
        foreach (BuildingSubtype subtype in ShopBuildings)
        {
            pictures.Add(new UIShopBuildingDictionaryElement { type = subtype, textureName = "Shop " + subtype, smallTextureName = "Shop Small " + subtype });
        }
        Set(shop, "dictionaryForBuildings", pictures);
        List<UIShopTownResourceDictionaryElement> resources = new List<UIShopTownResourceDictionaryElement>();
        foreach (ResourceType type in new[] { ResourceType.Lumber, ResourceType.Iron, ResourceType.Brightsteel })
        {
            UIShopTownResourceDictionaryElement resource = new UIShopTownResourceDictionaryElement();
            Set(resource, "type", type);
            Set(resource, "previewImageLowName", "Shop " + type + " Low");
            Set(resource, "previewImageHalfName", "Shop " + type + " Half");
            Set(resource, "previewImageFullName", "Shop " + type + " Full");
            resources.Add(resource);
        }
        Set(shop, "dictionaryForTownResources", resources);
        List<UIShopInAppPurchaseDictionaryElement> packages = new List<UIShopInAppPurchaseDictionaryElement>();
        for (int id = 0; id < 3; id++)
        {
            UIShopInAppPurchaseDictionaryElement package = new UIShopInAppPurchaseDictionaryElement { textureName = "Shop Amber " + id };
            Set(package, "id", (IAPProductID)id);
            Set(package, "resourceType", ResourceType.Amber);
            packages.Add(package);
        }
        Set(shop, "dictionaryForInAppPurchases", packages);

        Transform content = Get<GameObject>(shop, "containerPanel").transform;
        Component header = CreateWired(typeof(DragonShopHeader), "Header", content, prefabs);
        Set(Get<HudResourceIndicator>(header, "brightsteelIndicator"), "resourceType", (int)ResourceType.Brightsteel);
        ShopSectionBuildings buildings = (ShopSectionBuildings)CreateWired(typeof(ShopSectionBuildings), "Buildings", content, prefabs);
        Set(buildings, "category", ShopCategory.ResourceBuildings);
        Component[] sections =
        {
            buildings,
            CreateWired(typeof(DragonShopSectionResources), "Resources", content, prefabs),
            CreateWired(typeof(ShopSectionDragonSentry), "Dragon Sentries", content, prefabs)
        };
        foreach (Component section in sections)
        {
            Get<ShopItem>(section, "itemPrefab").gameObject.AddComponent<UIListItemContainer>();
        }
        Set(Get<DragonPlaceAfterPurchaseHelper>(Get<ShopItemBuilding>(buildings, "itemPrefab"), "placeAfterPurchasePrefab"), "buildingCanPurchaseAgain", new[] { BuildingSubtype.Wall });

        CreateWired(typeof(HudShopButton), "shopButton", Get<HudMyTown>(ui, "hud").transform, prefabs);
        CreatePurchaseNeeds(manager, prefabs);
    }

    /// <summary>
    /// What the purchases need of the scene. For placing a bought building: the building prefabs'
    /// kinds (a defence shows its range while it is placed), the chalet's look while its gnome is
    /// out and the gnome's animation, the camera over the kingdom, and a construction site prefab
    /// and a scaffolding template of each building size. Then the pop-ups of the refusals and
    /// confirmations, and the icons they show.
    /// </summary>
    private static void CreatePurchaseNeeds(MyKingdomManager manager, Transform prefabs)
    {
        SortedSet<int> sizes = new SortedSet<int>();
        foreach (BasicBuildingInfo info in prefabs.GetComponentsInChildren<BasicBuildingInfo>(true))
        {
            Set(info, "buildingTypeForEnemyKingdom", info is BasicDefensiveBuildingInfo ? BuildingType.Defensive
                : info.GetComponentInParent<PlaceableWall>() != null ? BuildingType.Wall : BuildingType.Generator);
            sizes.Add(info.Size);
        }
        foreach (GnomeChaletBasicInfo chalet in prefabs.GetComponentsInChildren<GnomeChaletBasicInfo>(true))
        {
            FillSerializedDefaults(chalet.gameObject.AddComponent<GnomeChaletAvailabilityEffect>(), 0);
        }
        foreach (DragonGnome gnome in prefabs.GetComponentsInChildren<DragonGnome>(true))
        {
            gnome.gameObject.AddComponent<Animation>();
        }
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 40, -30);
        camera.transform.LookAt(Vector3.zero);
        Create<DragonCommonLevelAssetManager>("Level Assets");
        List<GameObject> sites = new List<GameObject>();
        foreach (int size in sizes)
        {
            Set(Create<Scaffolding>("Scaffolding " + size), "size", size);
            Component site = CreateWired(typeof(DragonPlaceableBuildingUnderConstruction), "Site " + size, prefabs, prefabs);
            Set(CreateWired(typeof(DragonUnderConstructionBuildingInfo), "Site " + size + " Info", site.transform, prefabs), "size", size);
            sites.Add(site.gameObject);
        }
        Set(manager.OriginalBuidings, "buildingsUnderConstruction", sites);

        Create<UIProvider>("UI Provider", provider => Set(provider, "settings", Resources.Load<UIProviderSettings>("UIProviderSettings")));
        CommonMessages messages = Create<CommonMessages>("Common Messages");
        List<PopUpDataByAvailability.Item> refusals = new List<PopUpDataByAvailability.Item>();
        foreach (string refusal in new[] { nameof(Availability.NotEnoughResources), nameof(Availability.NotEnoughResourceToBuyResources), nameof(Availability.NotEnoughBuilders) })
        {
            refusals.Add(new PopUpDataByAvailability.Item { type = Enum.Parse<Availability>(refusal), data = Message(refusal) });
        }
        Set(messages.EditionOperationValidator, "items", refusals);
        foreach (string message in new[] { "resourcePurchaseConfirmationToShop", "storeError", "disabledDevice" })
        {
            Set(messages, message, Message(message));
        }
    }

    /// <summary>A pop-up's inspector values: its texts' localization keys.</summary>
    private static PopUpData Message(string name)
    {
        PopUpData data = new PopUpData();
        data.title.localizationKey = "POPUP_" + name.ToUpperInvariant() + "_TITLE";
        data.description.localizationKey = "POPUP_" + name.ToUpperInvariant() + "_DESCRIPTION";
        return data;
    }
}
