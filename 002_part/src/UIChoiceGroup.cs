using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A group of buttons of which one is chosen at a time: pressing one chooses it. The first starts
/// chosen.
/// </summary>
public class UIChoiceGroup : MonoBehaviour
{
    [SerializeField] protected List<UIButtonBase> selectionElements = new List<UIButtonBase>();

    private UIButtonBase selectedElement;

    public UIButtonBase SelectedElement
    {
        get { return selectedElement; }
        set { selectedElement = value; }
    }

    /// <summary>
    /// The chosen button's place in the group, -1 with none chosen.
    /// </summary>
    public int SelectedElementIndex
    {
        get { return selectionElements.IndexOf(selectedElement); }
    }

    protected virtual void Awake()
    {
        foreach (UIButtonBase element in selectionElements)
        {
            element.Pressed += OnElementPressed;
        }

        if (selectedElement == null && selectionElements.Count > 0)
        {
            selectedElement = selectionElements[0];
        }
    }

    protected virtual void OnDestroy()
    {
        foreach (UIButtonBase element in selectionElements)
        {
            element.Pressed -= OnElementPressed;
        }
    }

    private void OnElementPressed(IPressable element)
    {
        SelectedElement = element as UIButtonBase;
    }
}
