/*
 * Lets the player choose how many essences to spend on better breeding odds. The choice steps
 * through the list from BreedingHelpers with the more and less buttons. Refresh updates the count
 * label and enables each button against the list bounds and the essences the player holds. The use
 * button raises UsedEssences with the chosen amount. RefreshBestPossible shows the best dragon
 * type reachable from the two parents' levels plus the bonus from the chosen essences.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIDragonBreedingBetterOdds : MonoBehaviour
{
    [SerializeField] private UIButtonBase moreButton;
    [SerializeField] private UIButtonBase lessButton;
    [SerializeField] private UIButtonBase useButton;

    [SerializeField] private UILabel essencesToUse;

    [SerializeField] private GameObject bestPossibleContainer;
    [SerializeField] private UILabel bestPossibleLabel;

    /// <summary>
    /// Chosen amount; stepping looks this value up in PossibleEssencesToUse to find the next or
    /// previous entry.
    /// </summary>
    private int currentEssencesToUse;
    private int minEssencesToImproveOdds;
    private int maxEssencesToImproveOdds;

    public event Action<int> UsedEssences;
    public event Action MoreOrLessButtonPressed;

    /// <summary>
    /// Essences the player owns, read from town resources for the resource type used to raise
    /// breeding odds.
    /// </summary>
    private int CurrentEssences
    {
        get
        {
            ResourceType resource = DragonSharedConstants.GetResourceTypeForIncreaseOddsOfGettingBetterEggs();
            return MyTownManager.Instance.MyTownResources.GetAmount((int)resource);
        }
    }

    private List<int> PossibleEssencesToUse
    {
        get
        {
            return BreedingHelpers.GetPossibleEssencesToUse();
        }
    }

    private void Awake()
    {
        moreButton.Pressed += OnMoreButtonPressed;
        lessButton.Pressed += OnLessButtonPressed;
        useButton.Pressed += OnUseButtonPressed;
        // The first and last list entries are taken as the bounds that enable the less and more
        // buttons.
        minEssencesToImproveOdds = PossibleEssencesToUse[0];
        maxEssencesToImproveOdds = PossibleEssencesToUse[PossibleEssencesToUse.Count-1];
    }

    private void OnUseButtonPressed(IPressable obj)
    {
        if (UsedEssences != null)
        {
            UsedEssences(currentEssencesToUse);
        }
    }

    private void OnDestroy()
    {
        moreButton.Pressed -= OnMoreButtonPressed;
        lessButton.Pressed -= OnLessButtonPressed;
    }

    private void OnMoreButtonPressed(IPressable obj)
    {
        currentEssencesToUse = GetEssenceValue(true);
        Refresh(currentEssencesToUse);
        if (MoreOrLessButtonPressed != null)
        {
            MoreOrLessButtonPressed();
        }
    }

    private int GetEssenceValue(bool isForNext)
    {
        // Find returns the value itself, or 0 when it is absent, and IndexOf then gives its
        // position; with a list of 1, 5, 10 and 5 chosen, more gives 10 and less gives 1.
        int selectedEssences = PossibleEssencesToUse.Find(x => x == currentEssencesToUse);
        int currentIndex = PossibleEssencesToUse.IndexOf(selectedEssences);
        int nextIndex = isForNext ? currentIndex + 1 : currentIndex - 1;

        return PossibleEssencesToUse[nextIndex];
    }

    private void OnLessButtonPressed(IPressable obj)
    {
        currentEssencesToUse = GetEssenceValue(false);
        Refresh(currentEssencesToUse);
        if (MoreOrLessButtonPressed != null)
        {
            MoreOrLessButtonPressed();
        }
    }

    public void Refresh(int lastEssences)
    {
        currentEssencesToUse = lastEssences;
        essencesToUse.Text = lastEssences.ToString();
        RefreshEssenceButtons();
        RefreshUseButton();
    }

    private void RefreshEssenceButtons()
    {
        // More is disabled when the player holds no essences or the choice is at the maximum; less
        // only needs the choice to be above the minimum.
        moreButton.IsEnabled = CurrentEssences > 0 && currentEssencesToUse < maxEssencesToImproveOdds;
        moreButton.SetColor(moreButton.IsEnabled ? ColorType.White : ColorType.Disabled);
        lessButton.IsEnabled = currentEssencesToUse > minEssencesToImproveOdds;
        lessButton.SetColor(lessButton.IsEnabled ? ColorType.White : ColorType.Disabled);
    }

    private void RefreshUseButton()
    {
        // Use is enabled only when the player owns at least the chosen amount.
        useButton.IsEnabled = CurrentEssences >= currentEssencesToUse;
        useButton.SetColor(useButton.IsEnabled ? ColorType.Orange : ColorType.Disabled);
    }

    public void ClearData()
    {
        // Resets the choice to 0 without touching labels or buttons; a later Refresh is needed to
        // show it.
        currentEssencesToUse = 0;
    }

    public void RefreshBestPossible(DragonType dragon1Type, DragonType dragon2Type, int dragon1Level, int dragon2Level, bool isEnabled)
    {
        bestPossibleContainer.gameObject.SetActive(isEnabled);
        if (isEnabled)
        {
            // Reads the current choice, so call this after Refresh or a step to show the latest
            // amount.
            SetupBestPossible(dragon1Type, dragon2Type, dragon1Level, dragon2Level, currentEssencesToUse);
        }
    }

    private void SetupBestPossible(DragonType type1, DragonType type2, int level1, int level2, int essences)
    {
        int extraOdds = BreedingHelpers.GetMaxEssenceBonus(essences);
        DragonType bestPossible = DragonBreedingShared.GetBestPossible(level1, level2, extraOdds);
        bestPossibleLabel.SetColor(ColorSettings.Instance.GetAirTroopColor((int)bestPossible));
        bestPossibleLabel.Text = DragonHelpers.GetLocalizedDragonType(bestPossible);
    }
}
