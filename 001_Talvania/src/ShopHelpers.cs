/*
 * Builds the data lists behind the shop buttons. Building buttons follow the order the shop
 * returns for a category and gather build time, built count, limits, cost and required main
 * building level from global game data and the loaded town. Resource buttons offer partial fills
 * by a percentage of capacity, plus a fill-to-full option, for each resource type that has free
 * space.
 */
using System.Collections.Generic;

public static class ShopHelpers {
    
    #region Data creators

    public static List<ShopButtonDataForBuilding> GetBuildingList(ShopCategory category) {
        IShop shop = Locator.UIForMyTown.Shop;
        List<int> subtypes = shop.GetOrderBuildingsInShop(category);
        List<ShopButtonDataForBuilding> buildingsData = new List<ShopButtonDataForBuilding>();
        foreach (int subtype in subtypes) {
            buildingsData.Add(CreateBuildingData(subtype));
        }
        return buildingsData;
    }

    private static ShopButtonDataForBuilding CreateBuildingData(int subtype) {
        // subtype is used directly as an index into buildingsData, so it must be valid there; the
        // build time is read from the level 1 data.
        BuildingData buildingData = GlobalParams.Instance.BuildingsData.buildingsData[subtype];
        return new ShopButtonDataForBuilding {
            subtype = subtype,
            buildTimeInSeconds = buildingData.GetLevelData(1).BuildTimeInSeconds,
            alreadyBuiltQuantity = LevelLoader.Instance.DataForMyTown.townLoadingData.GetNumberOfBuildingsOfSubtype(subtype),
            maxBuildableQuantity = GlobalParams.Instance.GameInfo.GetBuildingMaxBuildableQuantity(subtype),
            cost = new ResourceAmount(buildingData.costResourceType, buildingData.GetBuildCost(subtype)),
            requiredMainBuildingLevel = GlobalParams.Instance.GameInfo.GetBuildingRequiredMainBuildingLevel(subtype)
        };
    }
    
    /// <summary>
    /// Each percentage offers floor(capacity * percentage) and is kept only if it fits in the free
    /// space. For example, capacity 1000, free space 300 and percentages 0.1 and 0.5 give 100
    /// (kept), 500 (dropped), then a full-fill button for 300. Resource types with no free space
    /// get no buttons.
    /// </summary>
    public static List<ShopButtonDataForTownResource> GetTownResourcesList(List<float> availableFillPercentages) {
        List<ShopButtonDataForTownResource> buttonsData = new List<ShopButtonDataForTownResource>();
        List<int> resourceTypes = GlobalParams.Instance.GameInfo.GetAllResourceTypesContainedByBuildings();
        foreach (int resourceType in resourceTypes) {
            int freeSpace = TownManager.Instance.MyTownResources.GetFreeSpace(resourceType);
            if (freeSpace > 0) {
                foreach (float percentage in availableFillPercentages) {
                    int offeredAmount = UnityEngine.Mathf.FloorToInt(TownManager.Instance.MyTownResources.GetCapacity(resourceType) * percentage);
                    if (freeSpace >= offeredAmount) {
                        buttonsData.Add(CreateTownResourceData(resourceType, offeredAmount, percentage, false));
                    }
                }
                // The full-fill button is always added once free space is positive. Its
                // fillPercentage is -1 because it offers the exact free space rather than a share
                // of capacity.
                buttonsData.Add(CreateTownResourceData(resourceType, freeSpace, -1f, true));
            }
        }
        return buttonsData;
    }

    private static ShopButtonDataForTownResource CreateTownResourceData(int offeredResouceType, int offeredAmount, float fillPercentage, bool isFullFill) {
        ShopButtonDataForTownResource data = new ShopButtonDataForTownResource();
        data.isFullFill = isFullFill;
        data.fillPercentage = fillPercentage;
        data.offeredResource = new ResourceAmount(offeredResouceType, offeredAmount);
        // The cost is the price of the offered amount as ResourceAmount works it out.
        data.cost = data.offeredResource.Price;
        return data;
    }

    #endregion

}
