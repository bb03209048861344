/*
 * Runs the guild edit panel. Setup fills the widgets from a GuildDetailedInfoContainer. Pressing
 * the edit button sends the new description, privacy and required honor for the player's current
 * guild to GuildServices.EditGuild. The request is sent only when the description field is valid;
 * otherwise a localized alert is shown. A preloader covers the panel from sending until
 * OnGuildEdited runs, which then raises GuildEdited.
 */
using System;
using UnityEngine;

public class UIEditGuildContent : MonoBehaviour {

    private const string MESSAGE_VALIDATION_TEXT_FIELDS_KEY = "GUILD_CREATE_COMPONENT_VALIDATION_TEXT_FIELDS";

    [SerializeField] private GuildOracleOptionsChoiceGroup uiChoiceGroup;
    [SerializeField] private SpriteText nameLabel;
    [SerializeField] private UITextfieldValidatorForGuildDescription descriptionTextfield;
    [SerializeField] private UIButtonBase editButton;
    [SerializeField] private UIContainerHonorRequired honorRequiredSlider;

    private UIPreloader loading;
    private GuildDataForEdit dataForEdit;

    public event Action GuildEdited;


    private GuildServices GuildServices { 
        get { return MyKingdomManagerBase.Instance != null ? MyKingdomManagerBase.Instance.GuildServices : new GuildServices(); }
    }

    private bool CanEditGuild {
        get {
            // Only the description is checked, since the name is shown as a plain label.
            return descriptionTextfield.IsTextfieldValid;
        }
    }

    public bool IsVisible {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    void Awake(){
        editButton.Pressed += OnEditButtonPressed;
        loading = Locator.PreloaderFactory.CreatePreloaderInstance(transform);
        loading.IsVisible = false;
    }

    void OnDestroy()
    {
        editButton.Pressed -= OnEditButtonPressed;
    }

    public void Setup(GuildDetailedInfoContainer detailedData){
        nameLabel.Text = detailedData.GuildName;
        descriptionTextfield.Text = detailedData.Description;
        honorRequiredSlider.SetValue(detailedData.RequiredHonor);
        // Setting the option indexes the choice group's elements by this enum value.
        uiChoiceGroup.SelectedOption = detailedData.TypeOfGuild;
    }

    private void OnEditButtonPressed(IPressable obj)
    {
        if (CanEditGuild)
        {
            loading.IsVisible = true;
            // The guild id comes from the player's global membership info, not from the data
            // passed to Setup.
            var guildId = DragonGlobalParams.Instance.CurrentGuildMemberInfo.GuildId;
            // Reading GetHonorValue also refreshes the honor label from the slider.
            dataForEdit = new GuildDataForEdit(descriptionTextfield.Text,uiChoiceGroup.SelectedOption, honorRequiredSlider.GetHonorValue );
            GuildServices.EditGuild(guildId, dataForEdit, OnGuildEdited, this );
        }
        else{
            Locator.UIForMyTown.AlertMessageManager.ShowAlert(UITools.GetLocalizedCopy(MESSAGE_VALIDATION_TEXT_FIELDS_KEY));
        }
    }

    private void OnGuildEdited()
    {
        loading.IsVisible = false;
        if(GuildEdited != null ) GuildEdited();
    }
}
