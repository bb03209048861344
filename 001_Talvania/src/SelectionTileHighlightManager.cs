using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The grid shown under the selected element of the player's town: one marker on each tile it
/// takes, following its model. The markers take a material for the selection, for the dragging
/// and for a place where the element can't go.
/// </summary>
[System.Serializable]
public class SelectionTileHighlightManager
{
    [SerializeField]
    private TileHighlight tileHighlightPrefab;
    [SerializeField]
    private Material materialForSelected;
    [SerializeField]
    private Material materialForDragging;
    [SerializeField]
    private Material materialForInvalidPosition;

    private List<TileHighlight> highlights = new List<TileHighlight>();
    private GameObject container;

    /// <summary>
    /// Places the markers under the model, hidden. Without a marker prefab nothing is shown.
    /// </summary>
    public void Start(int size, Transform model)
    {
        End();
        container = new GameObject("SelectionTileHighlights");
        container.transform.parent = model;
        container.transform.localPosition = Vector3.zero;
        if (tileHighlightPrefab != null)
        {
            float tileSize = TownManager.Instance.LevelAttributes.gridAttributtes.tileSize;
            float offset = (size - 1) * 0.5f;
            for (int row = 0; row < size; row++)
            {
                for (int column = 0; column < size; column++)
                {
                    TileHighlight highlight = (TileHighlight)Object.Instantiate(tileHighlightPrefab);
                    highlight.transform.parent = container.transform;
                    highlight.transform.position = model.position + new Vector3((column - offset) * tileSize, 0.2f, (row - offset) * tileSize);
                    highlights.Add(highlight);
                }
            }
        }
        Show(false);
    }

    public void End()
    {
        highlights.Clear();
        if (container != null)
        {
            Object.Destroy(container);
            container = null;
        }
    }

    public void Show(bool isVisible)
    {
        if (container != null)
        {
            container.SetActive(isVisible);
        }
    }

    public void SetMaterialForSelected()
    {
        SetMaterial(materialForSelected);
    }

    public void SetMaterialForDragging()
    {
        SetMaterial(materialForDragging);
    }

    public void SetMaterialForInvalidPosition()
    {
        SetMaterial(materialForInvalidPosition);
    }

    private void SetMaterial(Material material)
    {
        foreach (TileHighlight highlight in highlights)
        {
            highlight.SharedMaterial = material;
        }
    }
}
