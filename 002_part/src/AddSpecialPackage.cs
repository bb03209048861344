/*
 * Changes the amber service to call "user/addSpecialPackage" and parse an
 * AddSpecialPackageResultContainer, so a successful reply updates both amber and essence.
 */
using System.Collections;
using UnityEngine;

public class AddSpecialPackage : AddAmberService
{
    private const string CALL_STRING_NAME = "user/addSpecialPackage";
    private const string UUID_KEY = "UUID";
    private const string APP_VERSION = "app_ver";

    protected override string CallString
    {
        get
        {
            return CALL_STRING_NAME;
        }
    }

    /// <summary>callString, userId and uuid to send</summary>
    public override void StartService(MonoBehaviour caller, Hashtable receipt)
    {
        base.StartService(caller, receipt);
        // Replaces the container only after the base has already started the request; when the
        // reply arrives, SetContainer creates a new one anyway.
        info = new AddSpecialPackageResultContainer();
    }

    protected override void SetContainer()
    {
        info = new AddSpecialPackageResultContainer();
        simulatedData = new AddSpecialPackageResultContainer();
    }

    protected override void UpdateResources()
    {
        int amberAmount = (info as AddSpecialPackageResultContainer).amber;
        int essenceAmount = (info as AddSpecialPackageResultContainer).essence;

        TownManager.Instance.MyTownResources.SetAmount(3, amberAmount);
        int notUsed = 0;
        // Essence is stored with Store and resource index 4 instead of SetAmount; its out value is
        // ignored.
        MyTownManager.Instance.ResourceContainers.Store(4, essenceAmount, out notUsed);
    }
}
