/*
 * Holds one parent slot of the breeding screen. It starts hidden; SelectDragon shows the chosen
 * dragon with its colored, localized type label, and Clear hides both again. The select button
 * raises SelectButtonPressed with the Inspector flag that tells whether this is the first or the
 * second parent slot.
 */
using System;
using UnityEngine;

public class UIDragonInfoListContainer : MonoBehaviour
{
    [SerializeField] private bool isForFirstDragon;
    [SerializeField] private UIBreedingSelectedDragon selectedDragonContainer;
    [SerializeField] private UIButtonBase selectButton;
    [SerializeField] private UILabel typeLabel;

    public event Action<bool> SelectButtonPressed;

    private void Awake()
    {
        typeLabel.IsVisible = false;
        selectButton.Pressed += OnSelectButtonPressed;
        selectedDragonContainer.IsVisible = false;
    }

    public void SelectDragon(DragonBreedingItemData selectedDragon)
    {
        selectedDragonContainer.Setup(selectedDragon);
        selectedDragonContainer.IsVisible = true;
        // The label color is the air troop color for the type's numeric value.
        SetupTypeLabel(selectedDragon.type);
    }

    private void SetupTypeLabel(DragonType type)
    {
        typeLabel.IsVisible = true;
        typeLabel.SetColor(ColorSettings.Instance.GetAirTroopColor((int)type));
        typeLabel.Text = DragonHelpers.GetLocalizedDragonType(type);
    }

    public void Clear()
    {
        typeLabel.IsVisible = false;
        selectedDragonContainer.IsVisible = false;
    }

    private void OnSelectButtonPressed(IPressable obj)
    {
        if (SelectButtonPressed != null)
        {
            SelectButtonPressed(isForFirstDragon);
        }
    }
}
