/*
 * Drives a building's selection visuals. While the building is selected, the model's material
 * animation advances every frame, and tile highlights sized to the building are shown. During
 * relocation, both the model and the highlights switch between a pulsing look for a valid spot and
 * a fixed invalid colour. Highlights start on selection and end on deselection, after the material
 * effect is stopped.
 */
using UnityEngine;

[System.Serializable]
public class ElementSelectionEffectForBuildings : ElementSelectionEffect
{
    private MaterialColorAnimEffect modelMaterialAnim = new MaterialColorAnimEffect();

    public override bool IsShowingGrid
    {
        set
        {
            // Only turning the grid off does anything: the highlights go back to the selected
            // material, while setting true is ignored.
            if (SelectionHighlights != null && !value) SelectionHighlights.SetMaterialForSelected();
        }
    }

    private SelectionTileHighlightManager SelectionHighlights
    {
        get { return MyTownManager.Instance.SelectionHighlights;  }
    }

    public override void Update(bool isSelected)
    {
        base.Update(isSelected);

        if (isSelected)
        {
            modelMaterialAnim.UpdateEffect(EffectParams.mtrlAnimSpeed);
        }
    }

    public override void OnSelected()
    {
        SelectionHighlights.Start(parent.Size, MainModel);
        base.OnSelected();
        SelectionHighlights.SetMaterialForSelected();
    }

    public override void OnDeselected()
    {
        EndMaterialEffect();
        SelectionHighlights.End();
        base.OnDeselected();
    }

    protected override void UpdateRelocationValues()
    {
        UpdateMaterialAnim();

        base.UpdateRelocationValues();
    }

    private void UpdateMaterialAnim()
    {
        // In a valid spot, the model's opacity pulses between 0.5 and 1. If there is no animation
        // target or the element is a helper, any running effect is stopped instead.
        if (parent.WasInAValidLocationInLastCheck)
        {
            if (AnimationTarget != null && !parent.IsHelperElement)
            {
                modelMaterialAnim.StartOpacityPingPongEffect(AnimationTarget, 0.5f, 1);
            }
            else
            {
                EndMaterialEffect();
            }

            SelectionHighlights.SetMaterialForDragging();
        }
        else
        {
            modelMaterialAnim.SetMaterialColor(MainModel,
                ColorSettings.Instance.SelectedBuildingColor.ColorInvalid);

            SelectionHighlights.SetMaterialForInvalidPosition();
        }

        // The highlights are shown in both branches, after their material has been chosen.
        SelectionHighlights.Show(true);
    }

    private void EndMaterialEffect()
    {
        modelMaterialAnim.EndEffect();
    }
}
