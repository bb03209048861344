/*
 * Dragon den container that adds a den button, which opens the den screen, and a healing particle
 * effect that other code switches on and off.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaceableDragonDen : DragonPlaceableResourceContainer
{
    [SerializeField]
    private ParticleSystem healingParticlesPrefab;
    private ParticleSystem healingParticles;

    public override void OnLoaded(ElementLoadingData data)
    {
        base.OnLoaded(data);

        InitializeParticles();
    }

    void InitializeParticles()
    {
        // The particles are created on load, placed at the den's origin and start hidden;
        // UpdateHealingParticles needs this step to have run first.
        healingParticles = (ParticleSystem)Instantiate(healingParticlesPrefab);
        healingParticles.transform.parent = transform;
        healingParticles.transform.localPosition = Vector3.zero;
        healingParticles.gameObject.SetActive(false);
    }

    protected override List<ContextualBarButtonData> CreateContextualButtons()
    {
        var buttonList = base.CreateContextualButtons();
        // Unlike the breeding tunnel and boot camp, the den adds its button even during a building
        // upgrade.
        int buttonType = UIWrapper.Instance.GetDragonDenButtonType();
        ContextualBarButtonData buttonData = UIWrapper.Instance.GetContextualBarButtonData(buttonType);

        buttonList.Add(buttonData);

        return buttonList;
    }

    public override void OnContextualButtonPressed(int buttonType)
    {
        base.OnContextualButtonPressed(buttonType);
        if (buttonType == UIWrapper.Instance.GetDragonDenButtonType())
        {
            Locator.UIForMyTown.ServiceLocator.GetService<UIDragonDen>().IsVisible = true;
        }
    }

    public void UpdateHealingParticles(bool hasDragonHealing)
    {
        // The particles are active exactly when hasDragonHealing is true.
        healingParticles.gameObject.SetActive(hasDragonHealing);
    }

}
