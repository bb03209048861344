/*
 * Service locator for the tutorial UI. Initialize keys nine serialized prefabs by their type, and
 * InstantiateServices creates every one of them at once, so GetService returns existing objects
 * for all nine.
 */
using System;
using UnityEngine;

[Serializable]
public class LocatorForTutorialUI : LocatorForUIBase
{
    /// <summary>
    /// Each field is a prefab assigned in the inspector, and its own type is the key it is
    /// registered under.
    /// </summary>
    [SerializeField]
    private UIBuildingInfo BuildingInfo;

    [SerializeField]
    private Shop Shop;

    [SerializeField]
    private UIDragonBreeding DragonBreeding;

    [SerializeField]
    private UIMessageSelectRider MessageSelectRider;

    [SerializeField]
    private UIDragonEvolutionWindow EvolutionWindow;

    [SerializeField]
    private UIDragonInfo DragonInfo;

    [SerializeField]
    private UIDragonDen DragonDen;

    [SerializeField]
    private UIGoToRaidWindow GoToRaidWindow;

    [SerializeField]
    private UIMessageLogin MessageLogin;

    public override void Initialize(Transform parent)
    {
        // The base call comes first because it creates the dictionaries these Add calls write
        // into.
        base.Initialize(parent);
        servicesPrefab.Add(typeof(UIBuildingInfo), BuildingInfo);
        servicesPrefab.Add(typeof(Shop), Shop);
        servicesPrefab.Add(typeof(UIDragonBreeding), DragonBreeding);
        servicesPrefab.Add(typeof(UIMessageSelectRider), MessageSelectRider);
        servicesPrefab.Add(typeof(UIDragonEvolutionWindow), EvolutionWindow);
        servicesPrefab.Add(typeof(UIDragonInfo), DragonInfo);
        servicesPrefab.Add(typeof(UIDragonDen), DragonDen);
        servicesPrefab.Add(typeof(UIGoToRaidWindow), GoToRaidWindow);
        servicesPrefab.Add(typeof(UIMessageLogin), MessageLogin);
    }

    public override void InstantiateServices()
    {
        // Dictionary.Add throws on a key that is already present. This must therefore run once
        // after Initialize, and before any GetService call for these types caches an instance.
        servicesInstance.Add(typeof(UIBuildingInfo), GetInstance<UIBuildingInfo>());
        servicesInstance.Add(typeof(Shop), GetInstance<Shop>());
        servicesInstance.Add(typeof(UIDragonBreeding), GetInstance<UIDragonBreeding>());
        servicesInstance.Add(typeof(UIMessageSelectRider), GetInstance<UIMessageSelectRider>());
        servicesInstance.Add(typeof(UIMessageLogin), GetInstance<UIMessageLogin>());
        servicesInstance.Add(typeof(UIDragonEvolutionWindow), GetInstance<UIDragonEvolutionWindow>());
        servicesInstance.Add(typeof(UIDragonInfo), GetInstance<UIDragonInfo>());
        servicesInstance.Add(typeof(UIDragonDen), GetInstance<UIDragonDen>());
        servicesInstance.Add(typeof(UIGoToRaidWindow), GetInstance<UIGoToRaidWindow>());
    }
}
