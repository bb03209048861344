/*
 * Shows one selected dragon. Setup stores the data and then fills the name and level labels, the
 * background, the portrait, the delayed type stars and, when loading data exists, the cooldown
 * countdown. Every private helper reads DragonData, so Setup must run before them.
 */
using UnityEngine;

public class UIBreedingSelectedDragon : MonoBehaviour
{
    [SerializeField] private UIDragonPortrait portrait;
    [SerializeField] private UILabel nameLabel;
    [SerializeField] private UILabel levelLabel;
    [SerializeField] private DragonUICountdown cooldown;
    [SerializeField] private UIDragonBg previewBg;
    [SerializeField] private UIDragonTypeStars stars;
    
    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    private DragonBreedingItemData DragonData { get; set; }

    public void Setup(DragonBreedingItemData dragon)
    {
        DragonData = dragon;

        SetupLabels();
        SetupSprites();
        SetupCooldown();
    }

    private void SetupSprites()
    {
        //hack: there is a problem with the sprite engine and the offset inside a stretch type sprite
        //so I invoke the SetupStars method in order to make it work
        Invoke(Helpers.NameOf(new System.Action(SetupStars)), 0.1f);
        // The family enum is passed as its integer value.
        previewBg.Setup((int)DragonData.family);
        portrait.Setup(DragonData.subtype, DragonData.family);
    }

    private void SetupStars()
    {
        stars.Setup(DragonData.type);
    }

    private void SetupLabels()
    {
        nameLabel.Text = DragonHelpers.GetLocalizedDragonName(DragonData.subtype, DragonData.family);
        levelLabel.Text = DragonData.level.ToString();
    }

    private void SetupCooldown()
    {
        DragonLoadingData loadingData = MyKingdomManagerBase.Instance.DragonInstanceDescriptions.GetLoadingData(DragonData.dragonId);
        // Without loading data for this id the countdown is not touched and keeps whatever it
        // showed before.
        if (loadingData != null)
        {
            cooldown.SetUp(loadingData);
        }
    }
}
