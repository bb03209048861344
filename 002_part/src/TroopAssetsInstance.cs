using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The model of a ground troop in a raid. The model is made under the troop in Awake; once the troop
/// is loaded the model goes to the raid's troops at the spawn point and carries the troop along, so
/// the model's movement is the troop's.
/// </summary>
[Serializable]
public class TroopAssetsInstance
{
    [SerializeField] private TroopGeneralData assetsPrefab;
    [SerializeField] private List<Material> materialsPerLevel = new List<Material>();
    [SerializeField] private string idleAnimName = "idle";
    [SerializeField] private string walkAnimName = "walk";
    [SerializeField] private string deathAnimName = "death";

    private Transform troopTransform;

    public TroopSubtype Subtype { get { return assetsPrefab.Subtype; } }

    public TroopGeneralData AssetsInstance { get; private set; }

    public NavMeshAgent NavAgent { get; private set; }

    public Animation AnimationComponent { get; private set; }

    public string IdleAnimName { get { return idleAnimName; } }

    public string WalkAnimName { get { return walkAnimName; } }

    public string DeathAnimName { get { return deathAnimName; } }

    public void InstantiateAssets(Transform troopTransform)
    {
        this.troopTransform = troopTransform;
        AssetsInstance = (TroopGeneralData)UnityEngine.Object.Instantiate(assetsPrefab);
        AssetsInstance.transform.parent = troopTransform;
        AssetsInstance.transform.localPosition = Vector3.zero;
        NavAgent = AssetsInstance.GetComponent<NavMeshAgent>();
        AnimationComponent = AssetsInstance.GetComponentInChildren<Animation>();
    }

    /// <summary>
    /// Puts the model at the spawn point under parent, with the troop under the model, and gives
    /// its renderers the material of the troop's level.
    /// </summary>
    public void Initialize(Vector3 initialPosition, Transform parent, Material material)
    {
        AssetsInstance.transform.parent = parent;
        AssetsInstance.transform.position = initialPosition;
        troopTransform.parent = AssetsInstance.transform;
        troopTransform.localPosition = Vector3.zero;

        if (material != null)
        {
            foreach (Renderer renderer in AssetsInstance.GetComponentsInChildren<Renderer>())
            {
                renderer.sharedMaterial = material;
            }
        }
    }

    public TroopGeneralDataPerLevel GetDataForLevel(int level)
    {
        return assetsPrefab.GetDataForLevel(level);
    }

    /// <summary>
    /// Level 1 takes the first material; levels beyond the list take the last.
    /// </summary>
    public void AddMaterialToCache(TroopMaterials materialCache, int level)
    {
        if (materialsPerLevel.Count > 0)
        {
            materialCache.SetMaterial(Subtype, materialsPerLevel[Mathf.Clamp(level - 1, 0, materialsPerLevel.Count - 1)]);
        }
    }
}
