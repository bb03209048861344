/*
 * Picks the special package to show. From the store's packages it keeps the available ones and
 * attaches product ids from settings descriptors matched by name. It drops packages without a
 * descriptor and shows the highest-priced one through the UI service. GetPackage runs the same
 * descriptor step for a single package found by name.
 */
using System.Collections.Generic;
using UnityEngine;


public class SpecialPackages {

    private SpecialPackageSettings settings;

    public SpecialPackages(SpecialPackageSettings settings) {
        this.settings = settings;
    }

    private List<SpecialPackage> AllSpecialPackages {
        get {
            return DragonGlobalParams.Instance.StoreData.SpecialPackages;
        }
    }

    private UISpecialPackages UISpeacialPackages {
        get { return Locator.UIForMyTown.ServiceLocator.GetService<UISpecialPackages>(); }
    }

    public void ShowAvailablePackages() {
        SpecialPackage package = GetMostExpensiveAvailablePackage();

        if (package != null) {
			UISpeacialPackages.SetUp(package, true);
			UISpeacialPackages.IsVisible = true;
        }
    }

	private SpecialPackage GetMostExpensiveAvailablePackage () {
        // FindAll returns a new list, so the replacements and removals below leave the store's
        // list unchanged.
        List<SpecialPackage> availablePackages = AllSpecialPackages.FindAll(sp => sp.IsAvailable);

        if (availablePackages != null && availablePackages.Count > 0) {
            for (int i = 0; i < availablePackages.Count; i++)
            {
                // SetProductID changes the store's own package objects, so their prices stay set
                // after this call.
                availablePackages[i] = GetPackageWithDescriptor(availablePackages[i]);
            }

            availablePackages.RemoveAll(sp => sp == null);
            if (availablePackages.Count == 0) {
                return null;
            }

            // Sorts by PriceValue, highest first: 4.99 and 9.99 put 9.99 first. List.Sort is not
            // stable, so equal prices have no fixed order.
            availablePackages.Sort((x, y) => y.PriceValue.CompareTo(x.PriceValue));
            return availablePackages[0];
        }

        return null;
    }

    private SpecialPackage GetPackageWithDescriptor(SpecialPackage package)
    {
        // The first descriptor whose name equals the package name is used; with no match the
        // package is returned as null.
        SpecialDescriptor descriptor = settings.SpecialPackagesDescriptors.Find(d => d.name == package.Name);
        
        if (descriptor != null)
        {
            package.SetProductID(descriptor.id);
            return package;
        }

        return null;
    }

    public SpecialPackage GetPackage(string packageName)
    {
        SpecialPackage package = AllSpecialPackages.Find(sp => sp.Name == packageName);
        if (package != null)
        {
            return GetPackageWithDescriptor(package);
        }
        return null;
    }
}
