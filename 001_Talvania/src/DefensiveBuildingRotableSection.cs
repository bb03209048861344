using System;
using UnityEngine;

/// <summary>
/// The turning part of a defence in a raid: it turns toward its target, and without one it looks
/// out as in guard mode.
/// </summary>
[Serializable]
public class DefensiveBuildingRotableSection
{
    [SerializeField] private float degreesPerSecond = 180f;
    [SerializeField] private DefensiveBuildingGuardModeAnim guardModeAnim = new DefensiveBuildingGuardModeAnim();

    /// <summary>
    /// Null when the building has no turning part; the updates then do nothing.
    /// </summary>
    public Transform SectionTransform { get; set; }

    /// <summary>
    /// Turns about the vertical axis toward the target, at most degreesPerSecond this frame.
    /// </summary>
    public void UpdateInTargetMode(Vector3 parentPosition, Vector3 targetPosition)
    {
        if (SectionTransform == null)
        {
            return;
        }
        Vector3 direction = targetPosition - parentPosition;
        direction.y = 0f;
        if (direction.sqrMagnitude < 0.0001f)
        {
            return;
        }
        Quaternion wanted = Quaternion.LookRotation(direction);
        SectionTransform.rotation = Quaternion.RotateTowards(SectionTransform.rotation, wanted, degreesPerSecond * Time.deltaTime);
    }

    public void UpdateInGuardMode()
    {
        if (SectionTransform == null)
        {
            return;
        }
        guardModeAnim.Update();
        SectionTransform.rotation = Quaternion.RotateTowards(SectionTransform.rotation, guardModeAnim.CurrentRotation, degreesPerSecond * Time.deltaTime);
    }
}
