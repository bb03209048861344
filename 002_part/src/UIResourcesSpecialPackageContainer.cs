/*
 * Fills the amber and essence indicators once the base has stored the package, hides any indicator
 * whose amount is null, and passes essence info button presses on to subscribers of an event.
 */
using System;
using UnityEngine;

public class UIResourcesSpecialPackageContainer : UISpecialPackageContainerBase
{
    private const string valueFormat = "+{0}";

    [SerializeField]
    private UIResourceIndicator amberIndicator;
    [SerializeField]
    private UIResourceIndicator essenceIndicator;
    [SerializeField]
    private UIButtonBase essenceInfoButton;

    public event Action onEssenceInfoButtonPressed;

    private void Awake()
    {
        essenceInfoButton.Pressed += ShowEssenceInfoWindow;
    }

    public override void Setup(ISpecialPackage package)
    {
        base.Setup(package);

        SetUpResource(amberIndicator, package.Amber);
        SetUpResource(essenceIndicator, package.Essence);
    }

    private void SetUpResource(UIResourceIndicator indicator, ResourceAmount resource)
    {
        if (resource != null)
        {
            indicator.SetUp(resource, valueFormat);
        }

        // Visibility is set after the null check, so a null amount only hides the indicator and
        // never reaches SetUp.
        indicator.IsVisible = resource != null;
    }

    private void ShowEssenceInfoWindow(IPressable obj)
    {
        // With no subscribers the press is ignored.
        if (onEssenceInfoButtonPressed != null)
        {
            onEssenceInfoButtonPressed();
        }
    }
}
