using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The data of an element of a town, kept on its model: its subtype and size in tiles, its model,
/// and once loaded its saved state (id, lowest tile, time gate). The element's behaviour (placeable,
/// friendly or attackable) reads it from here.
/// </summary>
public abstract class BasicElementInfo : MonoBehaviour
{
    [SerializeField]
    private int size = 1;

    [SerializeField]
    private GameObject normalModel;

    [SerializeField]
    private string elementID;

    private MonoBehaviour elementBehaviour;

    public abstract int Subtype { get; }

    public virtual int Size
    {
        get { return size; }
    }

    public GameObject NormalModel
    {
        get { return normalModel; }
    }

    /// <summary>
    /// Set when the element is loaded; an element placed without data keeps the serialized id.
    /// </summary>
    public string ElementID
    {
        get { return elementID; }
    }

    public ElementLoadingData LoadingData { get; private set; }

    public TimeGate TimeGate
    {
        get { return LoadingData.timeGate; }
    }

    public Tile LowestTile
    {
        get { return LoadingData.lowestTile; }
    }

    /// <summary>
    /// The script that acts for the element in the town. When nobody set it, it is the
    /// placeable, friendly or attackable element found on this object or its parents.
    /// </summary>
    public MonoBehaviour ElementBehaviour
    {
        get
        {
            if (elementBehaviour == null)
            {
                elementBehaviour = FindElementBehaviour();
            }
            return elementBehaviour;
        }
        set { elementBehaviour = value; }
    }

    public virtual void OnLoaded(ElementLoadingData data)
    {
        LoadingData = data;
        elementID = data.id;
    }

    /// <summary>
    /// The tiles the element covers when centred at position, grown by extraTiles on every side.
    /// </summary>
    public List<Tile> GetTakenTiles(int extraTiles, Vector3 position)
    {
        return SceneElementUtils.GetElementTakenTiles(position, Size, extraTiles);
    }

    /// <summary>
    /// Adds the model's meshes to the town's combined mesh; with updateCombinedMeshNow false the
    /// caller combines later.
    /// </summary>
    public virtual void BatchNormalModel(bool updateCombinedMeshNow)
    {
        TownManager.Instance.Batching.AddMeshFiltersToBatch(NormalModel, updateCombinedMeshNow);
    }

    public virtual void UnbatchNormalModel()
    {
        TownManager.Instance.Batching.RemoveMeshFiltersFromBatch(NormalModel);
    }

    private MonoBehaviour FindElementBehaviour()
    {
        MonoBehaviour behaviour = GetComponentInParent<PlaceableElement>();
        if (behaviour == null)
        {
            behaviour = GetComponentInParent<FriendlyElement>();
        }
        if (behaviour == null)
        {
            behaviour = GetComponentInParent(typeof(IAttackableElement)) as MonoBehaviour;
        }
        return behaviour;
    }
}
