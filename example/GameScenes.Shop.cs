// My Kingdom's shop as its prefab holds it: its sections, their item prefabs and the shop's
// inspector lists. Nothing here runs game logic.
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

    /// <summary>The shop's content under its prefab's panel and its inspector lists.</summary>
    private static void CreateShop(MyKingdomManager manager, Transform prefabs)
    {
        // The shop is reached through the first DragonUIForMyKingdom found in the scene, by way of
        // its serviceLocator field, and the cast assumes the located Shop is a DragonShop.
        DragonUIForMyKingdom ui = UnityEngine.Object.FindObjectOfType<DragonUIForMyKingdom>();
        DragonShop shop = (DragonShop)Get<Shop>(Get<LocatorForUI>(ui, "serviceLocator"), "Shop");
        // The shop gets one ordering entry, under ResourceBuildings, and it holds every subtype of
        // ShopBuildings. The list is a fresh copy of the static array.
        OrderBuildingsInShop order = new OrderBuildingsInShop { ShopCategory = ShopCategory.ResourceBuildings };
        Set(order, "listOrderBuildingsSubtypes", new List<BuildingSubtype>(ShopBuildings));
        Set(shop, "orderBuildingsInShop", new List<OrderBuildingsInShop> { order });
        List<UIShopBuildingDictionaryElement> pictures = new List<UIShopBuildingDictionaryElement>();
        // Each building's two texture names come from its subtype. For example, Wall gives "Shop
        // Wall" and "Shop Small Wall".
        foreach (BuildingSubtype subtype in ShopBuildings)
        {
            pictures.Add(new UIShopBuildingDictionaryElement { type = subtype, textureName = "Shop " + subtype, smallTextureName = "Shop Small " + subtype });
        }
        Set(shop, "dictionaryForBuildings", pictures);
        List<UIShopTownResourceDictionaryElement> resources = new List<UIShopTownResourceDictionaryElement>();
        // Lumber, Iron and Brightsteel each get three preview image names. For example, Iron gives
        // "Shop Iron Low", "Shop Iron Half" and "Shop Iron Full".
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
        // Ids 0, 1 and 2, cast to IAPProductID, become three amber packages with textures "Shop
        // Amber 0" to "Shop Amber 2". The special packages set below take ids 3 and 4, after
        // these.
        for (int id = 0; id < 3; id++)
        {
            UIShopInAppPurchaseDictionaryElement package = new UIShopInAppPurchaseDictionaryElement { textureName = "Shop Amber " + id };
            Set(package, "id", (IAPProductID)id);
            Set(package, "resourceType", ResourceType.Amber);
            packages.Add(package);
        }
        Set(shop, "dictionaryForInAppPurchases", packages);
        // The special packages the store sells after the amber (the starter one, and the gnome one
        // of the HUD's button), by the names the server's store data gives them.
        Set(manager.SpecialPackagesSettings, "specialPackagesDescriptors", new List<SpecialDescriptor>
        {
            new SpecialDescriptor { name = "Starter", id = (IAPProductID)3 },
            new SpecialDescriptor { name = "Gnome", id = (IAPProductID)4 }
        });

        // The header and the three sections are created as children of the shop's containerPanel,
        // in this order: header, buildings, resources, dragon sentries.
        Transform content = Get<GameObject>(shop, "containerPanel").transform;
        Component header = CreateWired(typeof(DragonShopHeader), "Header", content, prefabs);
        // The indicator's resourceType field is given the resource as an int, not as the enum.
        Set(Get<HudResourceIndicator>(header, "brightsteelIndicator"), "resourceType", (int)ResourceType.Brightsteel);
        ShopSectionBuildings buildings = (ShopSectionBuildings)CreateWired(typeof(ShopSectionBuildings), "Buildings", content, prefabs);
        // This category matches the one in the ordering entry set above, so both use
        // ResourceBuildings.
        Set(buildings, "category", ShopCategory.ResourceBuildings);
        Component[] sections =
        {
            buildings,
            CreateWired(typeof(DragonShopSectionResources), "Resources", content, prefabs),
            CreateWired(typeof(ShopSectionDragonSentry), "Dragon Sentries", content, prefabs)
        };
        // Every section's item prefab is read through its itemPrefab field as a ShopItem, and a
        // UIListItemContainer is added to that prefab's object.
        foreach (Component section in sections)
        {
            Get<ShopItem>(section, "itemPrefab").gameObject.AddComponent<UIListItemContainer>();
        }
        // The buildings section's item prefab is read here as a ShopItemBuilding. Its
        // place-after-purchase helper gets Wall as the only subtype in buildingCanPurchaseAgain.
        Set(Get<DragonPlaceAfterPurchaseHelper>(Get<ShopItemBuilding>(buildings, "itemPrefab"), "placeAfterPurchasePrefab"), "buildingCanPurchaseAgain", new[] { BuildingSubtype.Wall });
    }
}
