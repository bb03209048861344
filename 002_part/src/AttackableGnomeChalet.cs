/*
 * Attackable chalet that, once loaded, gets the availability effect from its basic info and sets
 * it to the unavailable state, or logs a warning when that component is absent.
 */
using UnityEngine;

public class AttackableGnomeChalet : AttackableBuildingBase
{
    [SerializeField]
    private BuildingSubtype subtype;

    public override int Subtype { get { return (int)subtype; } }

    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);
        GnomeChaletBasicInfo basicInfo = (GnomeChaletBasicInfo)BasicInfo;
        GnomeChaletAvailabilityEffect availabilityEffect = basicInfo.AvailabilityEffect;

        if (availabilityEffect == null)
        {
            Debug.LogWarning("GnomeChaletAvailabilityEffect component not found", this);
        }
        else
        {
            availabilityEffect.SetAvailableState(false, false);
        }
    }
}
