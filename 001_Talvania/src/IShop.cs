using System;
using System.Collections.Generic;

/// <summary>
/// The town's shop: it opens on a category, tells which category the player picks, and knows the
/// order of its buildings and the products the player has not seen yet.
/// </summary>
public interface IShop
{
    event Action<ShopCategory> CategorySelected;

    bool IsVisible { get; }

    int NotReadedNewProducts { get; }

    UIShopInAppPurchaseDictionaryElementBase FreeFunds { get; }

    void ShowCategory(ShopCategory category);

    void ShowCategory(ShopCategory category, Action onClose);

    List<int> GetOrderBuildingsInShop(ShopCategory category);
}
