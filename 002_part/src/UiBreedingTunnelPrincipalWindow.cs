/*
 * Main breeding window. It turns presses on its two dragon slots, the improve and change-odds
 * buttons and the breed button into Action events for its owner. Its refresh methods set the breed
 * cost and enabled state, the essence tooltip and the best-possible dragon type. It keeps no
 * selection or essence state of its own; every value arrives from the caller on each refresh.
 */
using UnityEngine;

public class UIBreedingTunnelPrincipalWindow : MonoBehaviour
{
    private const string NOT_USED_ESSENCES_KEY = "DRAGON_BREED_IMPROVE_ODDS_LABEL_1";
    private const string USED_ESSENCES_KEY = "DRAGON_BREED_IMPROVE_ODDS_LABEL_2";

    [SerializeField] private UIButtonResources breedButton;
    [SerializeField] private UIDragonInfoListContainer dragon1Container;
    [SerializeField] private UIDragonInfoListContainer dragon2Container;

    [SerializeField] private UIButtonBase improveOddsButton;
    [SerializeField] private UIButtonBase changeOddsButton;

    [SerializeField] private GameObject bestPossibleContainer;
    [SerializeField] private UILabel bestPossibleLabel;
    
    [SerializeField] private GameObject currentEssencesUsedContainer;
    [SerializeField] private UILabel currentEssencesUsedLabel;
    [SerializeField] private UILabel useEssencesLabel;

    /// <summary>
    /// Public delegate fields that the owner subscribes to; each is null with no subscriber, so
    /// every handler checks before invoking.
    /// </summary>
    public System.Action <bool> SelectDragonButtonPressed;
    public System.Action ImproveOddsButtonPressed;
    public System.Action BreedButtonPressed;
    
    private void Awake()
    {
        dragon1Container.SelectButtonPressed += OnSelectButtonPressed;
        dragon2Container.SelectButtonPressed += OnSelectButtonPressed;
        // The improve and change-odds buttons raise the same event.
        improveOddsButton.Pressed += OnImproveButtonPressed;
        breedButton.Pressed += OnBreedButtonPressed;
        changeOddsButton.Pressed += OnImproveButtonPressed;
    }
    
    public void RefreshBreedButton(ResourceAmount cost, bool breedButtonShouldBeEnabled)
    {
        breedButton.Setup(cost);
        breedButton.IsEnabled = breedButtonShouldBeEnabled;
    }

    private void OnSelectButtonPressed(bool isForFirst)
    {
        if (SelectDragonButtonPressed != null)
        {
            SelectDragonButtonPressed(isForFirst);
        }
    }
    
    private void OnImproveButtonPressed(IPressable obj)
    {
        if (ImproveOddsButtonPressed != null)
        {
            ImproveOddsButtonPressed();
        }
    }
    
    public void SelectDragon(bool isFirst, DragonBreedingItemData dragonData)
    {
        if (isFirst)
        {
            dragon1Container.SelectDragon(dragonData);
        }
        else
        {
            dragon2Container.SelectDragon(dragonData);
        }
    }
    
    private void OnBreedButtonPressed(IPressable btn)
    {
        if (BreedButtonPressed != null)
        {
            BreedButtonPressed();          
        }
    }
    
    public void RefreshEssencesTooltip(int betterOddsResourceAmount, int currentEssencesUsed, bool isEnabled)
    {
        SetupImproveOddsButton(betterOddsResourceAmount, currentEssencesUsed, isEnabled);
        SetupChangeEssencesTooltip(currentEssencesUsed);
    }
    
    private void SetupImproveOddsButton(int betterOddsResourceAmount, int currentEssencesUsed, bool isEnabled)
    {
        // The button is greyed when the player owns none of the odds resource, and it is enabled
        // only if breeding is also possible.
        var isBettingAQuantity = betterOddsResourceAmount > 0;

        var shouldBeEnabled = isEnabled && isBettingAQuantity;
        
        // Improve is shown only while no essences are used; with 3 used it hides, the change-odds
        // button and container appear, and the label reads "x3".
        improveOddsButton.gameObject.SetActive(currentEssencesUsed == 0);
        improveOddsButton.SetColor(isBettingAQuantity ? ColorType.GoldNumbersOutline : ColorType.Grey);
        improveOddsButton.IsEnabled = shouldBeEnabled;
    }
    
    private void SetupChangeEssencesTooltip(int currentEssencesUsed)
    {
        var isThereAnyResourceUsed = currentEssencesUsed > 0;
        
        currentEssencesUsedContainer.SetActive(isThereAnyResourceUsed);
        changeOddsButton.gameObject.SetActive(isThereAnyResourceUsed);
        currentEssencesUsedLabel.gameObject.SetActive(isThereAnyResourceUsed);

        SetupUseEssencesLabel(isThereAnyResourceUsed);

        if (isThereAnyResourceUsed)
        {
            currentEssencesUsedLabel.Text = "x" + currentEssencesUsed;
        }
    }
    
    private void SetupUseEssencesLabel(bool isOne)
    {
        string label = UITools.GetLocalizedCopy(NOT_USED_ESSENCES_KEY);
        string labelTwo = UITools.GetLocalizedCopy(USED_ESSENCES_KEY);

        // True picks the used-essences text, false the not-used text.
        useEssencesLabel.Text = isOne ? labelTwo : label;
    }

    public void RefreshBestPossible(int dragon1Level, int dragon2Level, int essences, bool isEnabled)
    {
        // The best-possible line is hidden while breeding is not possible.
        bestPossibleContainer.gameObject.SetActive(isEnabled);

        if (isEnabled)
        {
            SetupBestPossible(dragon1Level, dragon2Level, essences);
        }
    }
    
    private void SetupBestPossible(int level1, int level2, int essences)
    {
        // The essence bonus and both levels together pick the type, and the label colour is looked
        // up by that type's integer value.
        var maxBonusOdds = BreedingHelpers.GetMaxEssenceBonus(essences);

        DragonType bestPossible = DragonBreedingShared.GetBestPossible(level1, level2, maxBonusOdds);

        bestPossibleLabel.SetColor(ColorSettings.Instance.GetAirTroopColor((int)bestPossible));
        bestPossibleLabel.Text = DragonHelpers.GetLocalizedDragonType(bestPossible);
    }   
    
    private void OnDestroy()
    {
        if (breedButton)
        {
            breedButton.Pressed -= OnBreedButtonPressed;
        }

        if (improveOddsButton != null)
        {
            improveOddsButton.Pressed -= OnImproveButtonPressed;
        }
    }
    
    public void ClearData()
    {
        // Only the dragon slots are cleared; the tooltip and best-possible line keep their values
        // until the next refresh.
        dragon1Container.Clear();
        dragon2Container.Clear();
    }
}
