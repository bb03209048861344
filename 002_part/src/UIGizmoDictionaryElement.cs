using System;
using UnityEngine;

/// <summary>
/// The picture shown for one gizmo in the gizmo lists.
/// </summary>
[Serializable]
public class UIGizmoDictionaryElement
{
    [SerializeField] private GizmoName name;
    [SerializeField] private Material preview;

    public GizmoName Name
    {
        get { return name; }
    }

    public Material Preview
    {
        get { return preview; }
    }
}
