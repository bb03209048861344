/*
 * An editor-set asset holding descriptors that SpecialPackages matches to packages by name to give
 * them product ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpecialPackageSettings : ScriptableObject
{
    [SerializeField]
    private List<SpecialDescriptor> specialPackagesDescriptors;

    public List<SpecialDescriptor> SpecialPackagesDescriptors
    {
        get
        {
            return specialPackagesDescriptors;
        }
    }
}
