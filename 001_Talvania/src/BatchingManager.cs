using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the static meshes of the town in few calls: the meshes that share a material are merged,
/// in world space, into one mesh drawn in their place, and their own renderers are turned off.
/// Meshes are added to a pending list and merged when CombinePendingAddedMeshes is called, so a
/// caller adding many merges once.
/// </summary>
public class BatchingManager
{
    private class Batch
    {
        public MeshFilter combinedFilter;
        public CachedCombinedMeshData data = new CachedCombinedMeshData();
        public List<MeshFilter> members = new List<MeshFilter>();
    }

    /// <summary>
    /// The buffers of every mesh read so far, shared by all the batches.
    /// </summary>
    private static Dictionary<Mesh, CachedSingleMeshData> cachedMeshes = new Dictionary<Mesh, CachedSingleMeshData>();

    private Dictionary<Material, Batch> batches = new Dictionary<Material, Batch>();
    private List<MeshFilter> pendingMeshFilters = new List<MeshFilter>();
    private GameObject batchesParent;

    public static CachedMeshData GetCachedMeshData(Mesh mesh)
    {
        CachedSingleMeshData data;
        if (!cachedMeshes.TryGetValue(mesh, out data))
        {
            data = new CachedSingleMeshData(mesh);
            cachedMeshes.Add(mesh, data);
        }
        return data;
    }

    /// <summary>
    /// Only a mesh drawn with a material can join a batch.
    /// </summary>
    public void AddMeshFilterToBatch(MeshFilter meshFilter, bool combineNow)
    {
        if (meshFilter.sharedMesh != null && meshFilter.renderer != null && meshFilter.renderer.sharedMaterial != null && !pendingMeshFilters.Contains(meshFilter) && FindBatch(meshFilter) == null)
        {
            pendingMeshFilters.Add(meshFilter);
        }
        if (combineNow)
        {
            CombinePendingAddedMeshes();
        }
    }

    /// <summary>
    /// Adds every mesh of the object and its children.
    /// </summary>
    public void AddMeshFiltersToBatch(GameObject gameObject, bool combineNow)
    {
        foreach (MeshFilter meshFilter in gameObject.GetComponentsInChildren<MeshFilter>())
        {
            AddMeshFilterToBatch(meshFilter, false);
        }
        if (combineNow)
        {
            CombinePendingAddedMeshes();
        }
    }

    /// <summary>
    /// The mesh leaves its batch and is drawn by its own renderer again.
    /// </summary>
    public void RemoveMeshFilterFromBatch(MeshFilter meshFilter)
    {
        if (pendingMeshFilters.Remove(meshFilter))
        {
            return;
        }
        Batch batch = FindBatch(meshFilter);
        if (batch == null)
        {
            return;
        }
        int previousVertexCount = 0;
        int previousTriangleIndexCount = 0;
        foreach (MeshFilter member in batch.members)
        {
            if (member == meshFilter)
            {
                break;
            }
            CachedMeshData memberData = GetCachedMeshData(member.sharedMesh);
            previousVertexCount += memberData.VertexCount;
            previousTriangleIndexCount += memberData.TriangleIndexCount;
        }
        batch.data.RemoveMesh((CachedSingleMeshData)GetCachedMeshData(meshFilter.sharedMesh), previousVertexCount, previousTriangleIndexCount);
        batch.members.Remove(meshFilter);
        if (meshFilter != null && meshFilter.renderer != null)
        {
            meshFilter.renderer.enabled = true;
        }
        UpdateCombinedMesh(batch);
    }

    public void RemoveMeshFiltersFromBatch(GameObject gameObject)
    {
        foreach (MeshFilter meshFilter in gameObject.GetComponentsInChildren<MeshFilter>(true))
        {
            RemoveMeshFilterFromBatch(meshFilter);
        }
    }

    /// <summary>
    /// Merges the pending meshes into the batches of their materials.
    /// </summary>
    public void CombinePendingAddedMeshes()
    {
        if (pendingMeshFilters.Count == 0)
        {
            return;
        }
        Dictionary<Batch, List<MeshFilter>> added = new Dictionary<Batch, List<MeshFilter>>();
        foreach (MeshFilter meshFilter in pendingMeshFilters)
        {
            if (meshFilter == null)
            {
                continue;
            }
            Batch batch = GetBatch(meshFilter.renderer.sharedMaterial);
            List<MeshFilter> filters;
            if (!added.TryGetValue(batch, out filters))
            {
                filters = new List<MeshFilter>();
                added.Add(batch, filters);
            }
            filters.Add(meshFilter);
        }
        pendingMeshFilters.Clear();

        foreach (KeyValuePair<Batch, List<MeshFilter>> pair in added)
        {
            pair.Key.data.AddMeshesToCombine(pair.Value);
            pair.Key.members.AddRange(pair.Value);
            foreach (MeshFilter meshFilter in pair.Value)
            {
                meshFilter.renderer.enabled = false;
            }
            UpdateCombinedMesh(pair.Key);
        }
    }

    private Batch FindBatch(MeshFilter meshFilter)
    {
        foreach (Batch batch in batches.Values)
        {
            if (batch.members.Contains(meshFilter))
            {
                return batch;
            }
        }
        return null;
    }

    private Batch GetBatch(Material material)
    {
        Batch batch;
        if (!batches.TryGetValue(material, out batch))
        {
            if (batchesParent == null)
            {
                batchesParent = new GameObject("Batched meshes");
            }
            GameObject combined = new GameObject("Batch " + material.name);
            combined.transform.parent = batchesParent.transform;
            batch = new Batch();
            batch.combinedFilter = combined.AddComponent<MeshFilter>();
            batch.combinedFilter.sharedMesh = new Mesh();
            combined.AddComponent<MeshRenderer>().sharedMaterial = material;
            batches.Add(material, batch);
        }
        return batch;
    }

    private static void UpdateCombinedMesh(Batch batch)
    {
        Mesh mesh = batch.combinedFilter.sharedMesh;
        mesh.Clear();
        mesh.vertices = batch.data.vertices;
        mesh.uv = batch.data.uv;
        mesh.uv2 = batch.data.uv2;
        mesh.triangles = batch.data.triangleIndices;
    }
}
