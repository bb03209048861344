/*
 * Serializable store catalog with IAP products, dragon sentry shields and optional special
 * packages. Products is returned directly. DragonSentries and SpecialPackages build new lists of
 * view objects on every access, so adding to or removing from those lists does not touch the
 * stored containers. The remaining methods look entries up by id: product amounts, sentry shop
 * data and sentry cooldown starts.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class StoreData :IContainer
{
	[SerializeField]
	[DataSource(DataSourceType.Mandatory)]
	protected List<ProductData> products = new List<ProductData> ();

    [SerializeField]
    [DataSource(DataSourceType.Mandatory)]
    protected List<DragonSentryContainer> dragonSentries = new List<DragonSentryContainer>();

    [SerializeField]
    [DataSource(DataSourceType.Mandatory, optional = true)]
    private List<SpecialPackageContainer> specialPackages = new List<SpecialPackageContainer>();

	#region IContainer implementation

	public List<ProductData> Products {
		get {
			return products;
		}
	}

    public List<ShopDataForShield> DragonSentries
    {
        get
        {
            List<ShopDataForShield> shieldsForShop = new List<ShopDataForShield>();

            foreach (DragonSentryContainer container in dragonSentries)
            {
                ShopDataForShield shopDataForContainer = GetDragonSentryDataFromContainer(container);
                shieldsForShop.Add(shopDataForContainer);
            }

            // Sorted by ascending shield duration. List.Sort is not stable, so entries with equal
            // durations may come in any order; for example, durations 24, 8, 8 yield 8, 8, 24.
            shieldsForShop.Sort((x, y) => x.shieldDuration.CompareTo(y.shieldDuration));
            return shieldsForShop;
        }
    }

    private ShopDataForShield GetDragonSentryDataFromContainer(DragonSentryContainer container)
    {
        return new ShopDataForShield()
        {
            shieldID = container.ShieldID,
            cost = container.Cost,
            timeGate = container.TimeGate,
            cooldownDuration = container.CooldownDuration,
            shieldDuration = container.ShieldDuration,
        };
    }

    public List<SpecialPackage> SpecialPackages
    {
        get
        {
            List<SpecialPackage> fromContainers = new List<SpecialPackage>();

            foreach(SpecialPackageContainer package in specialPackages)
            {
                SpecialPackage pkg = new SpecialPackage(package);
                fromContainers.Add(pkg);
            }

            return fromContainers;
        }
    }

    public void OnDataPopulated ()
	{

	}

    #endregion

    public int GetProductAmount(IAPProductID productId)
    {
        foreach (ProductData product in products)
        {
            if(product.ProductID == productId)
            {
                // The first product with a matching id wins; with no match the amount is 0.
                return product.Amount;
            }
        }

        return 0;
    }

    public void StartDragonSentryCooldown(int shieldID)
    {
        foreach (DragonSentryContainer container in dragonSentries)
        {
            // Every container with this id is started, since the loop does not stop at the first
            // match.
            if (container.ShieldID == shieldID)
            {
                // The cooldown runs on the container's own TimeGate and lasts its
                // CooldownDuration.
                container.TimeGate.Start(TimeGateType.DragonSentryCooldown, container.CooldownDuration);
            }
        }
    }

    public ShopDataForShield GetDragonSentryData(int shieldID)
    {
        foreach (DragonSentryContainer container in dragonSentries)
        {
            if (container.ShieldID == shieldID)
            {
                return GetDragonSentryDataFromContainer(container);
            }
        }

        // An unknown shield id returns null, so callers must check for it.
        return null;
    }

}
