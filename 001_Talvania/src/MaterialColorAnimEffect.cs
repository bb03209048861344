using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Changes the color of a model's materials: a steady color, or an opacity that goes back and
/// forth between two values. Ending the effect gives the materials their colors back.
/// </summary>
public class MaterialColorAnimEffect
{
    private Dictionary<Material, Color> originalColors = new Dictionary<Material, Color>();
    private bool isPingPongActive;
    private float minOpacity;
    private float maxOpacity;
    private float elapsedTime;

    public void SetMaterialColor(Transform model, Color color)
    {
        isPingPongActive = false;
        foreach (Material material in GetMaterials(model))
        {
            material.color = color;
        }
    }

    public void StartOpacityPingPongEffect(Transform target, float minOpacity, float maxOpacity)
    {
        if (isPingPongActive)
        {
            return;
        }
        GetMaterials(target);
        this.minOpacity = minOpacity;
        this.maxOpacity = maxOpacity;
        elapsedTime = 0;
        isPingPongActive = true;
    }

    public void UpdateEffect(float speed)
    {
        if (!isPingPongActive)
        {
            return;
        }
        elapsedTime += Time.deltaTime * speed;
        float opacity = Mathf.Lerp(minOpacity, maxOpacity, Mathf.PingPong(elapsedTime, 1f));
        foreach (KeyValuePair<Material, Color> pair in originalColors)
        {
            Color color = pair.Value;
            color.a = opacity;
            pair.Key.color = color;
        }
    }

    public void EndEffect()
    {
        isPingPongActive = false;
        foreach (KeyValuePair<Material, Color> pair in originalColors)
        {
            pair.Key.color = pair.Value;
        }
        originalColors.Clear();
    }

    /// <summary>
    /// The materials of the model's renderers; the first time one is met its color is kept to be
    /// given back.
    /// </summary>
    private List<Material> GetMaterials(Transform model)
    {
        List<Material> materials = new List<Material>();
        foreach (Renderer renderer in model.GetComponentsInChildren<Renderer>())
        {
            Material material = renderer.material;
            if (!originalColors.ContainsKey(material))
            {
                originalColors.Add(material, material.color);
            }
            materials.Add(material);
        }
        return materials;
    }
}
