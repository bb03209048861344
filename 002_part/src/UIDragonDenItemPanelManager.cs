/*
 * Toggles three state objects of a den card so that only the one matching the given state is
 * active; any other state value hides all three.
 */
using UnityEngine;

[System.Serializable]
public class UIDragonDenItemPanelManager
{
    [SerializeField]
    private GameObject deselected;

    [SerializeField]
    private GameObject selected;
    
    [SerializeField]
    private GameObject healing;
    
    public void SetPanelState(DragonButtonState dragonButtonState)
    {
        deselected.SetActive(dragonButtonState == DragonButtonState.Deselected);
        selected.SetActive(dragonButtonState == DragonButtonState.Selected);
        healing.SetActive(dragonButtonState == DragonButtonState.Healing);
    }
}
