/*
 * Options menu shown for a chat message's issuer. The message item calls SetIssuer, then
 * SetIssuerGuild, then Show. SetupButtons, run from the base Show, reads issuerIsInAGuild, so
 * SetIssuerGuild must come first. For guild messages, the guild name is fetched asynchronously and
 * written when the callback arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIChatPopUpMenu : UIGuildPopUpMenuBase
{
    public const string ASSET_NAME = "UIChatPopUpMenu";

    [SerializeField] UILabel userNameLabel;
    [SerializeField] UILabel guildNameLabel;
    [SerializeField] UILabel guildMemberTypeLabel;
    [SerializeField] HudHonorIndicator honorIndicator;
    [SerializeField] HudLevelIndicatorBase levelIndicator;
    [SerializeField] UIRiderPortrait riderPortrait;
    [SerializeField] UIButtonForScroolList buttonViewGuild;
    [SerializeField] UIButtonForScroolList buttonReport;
    [SerializeField] UIButtonForScroolList buttonMute;
    [SerializeField] UIButtonForScroolList buttonInvite;
    
    string userId;

    bool issuerIsInAGuild;
    
    bool isGuildMessage;

    protected override string UserId
    {
        get { return userId; }
    }

    bool HaveSendInvitationRecently
    {
        get { return false; }
    }

    public string MessageId { get; private set; }

    public void SetIssuer(string issuerId, string issuerName)
    {
        userId = issuerId;
        userNameLabel.Text = issuerName;
    }

    public void SetIssuerGuild(bool isGuildMessage, string issuerGuildName, GuildMemberType issuerMemberType)
    {
        // The issuer counts as in a guild for any guild message, or when a guild name is given.
        // Example: a global message with guild name "Y" sets it true and shows "Y".
        issuerIsInAGuild = isGuildMessage || !string.IsNullOrEmpty(issuerGuildName);

        // Guild messages leave the name blank here, and Show fills it in later.
        guildNameLabel.Text = isGuildMessage ? string.Empty : issuerGuildName;
        this.isGuildMessage = isGuildMessage;
        bool isGuildmemberTypeValid = issuerMemberType != GuildMemberType.Invalid && issuerMemberType != GuildMemberType.NoMember;
        guildMemberTypeLabel.Text = isGuildmemberTypeValid ? DragonHelpers.GetLocalizedGuildMemberType(issuerMemberType) : string.Empty;
    }

    public void Show(Vector2 position, string messageId)
    {
        MessageId = messageId;
        Show(position);
        
        if(isGuildMessage)
        {
            SetMyGuildLabel();
        }
    }
    
    void SetMyGuildLabel()
    {
        GuildServices guildServices = MyKingdomManagerBase.Instance.GuildServices;
        guildServices.SetCaller(this);
        
        Action<GuildDetailedInfoContainer> OnId = delegate(GuildDetailedInfoContainer group)
        {
            guildNameLabel.Text = group.GuildName;
        };
        
        // Looks up the viewer's own guild; the label changes only when the callback runs.
        string guildId = DragonGlobalParams.Instance.CurrentGuildMemberInfo.GuildId;
        guildServices.GetGuildInfo(guildId, OnId);
    }
    
    protected override List<UIButtonForScroolList> GetButtons()
    {
        var buttons = new List<UIButtonForScroolList>();
        
        buttons.Add(buttonMute);
        buttons.Add(buttonReport);
        buttons.Add(buttonVisit);
        buttons.Add(buttonViewGuild);
        buttons.Add(buttonInvite);
        
        return buttons;
    }

    protected override void SetupButtons()
    {
        // View guild needs an issuer in a guild. Invite needs the viewer in a guild and the issuer
        // outside one.
        buttonViewGuild.Hide(!issuerIsInAGuild);
        
        buttonInvite.Hide(!DragonGlobalParams.Instance.IsInAGuild || issuerIsInAGuild);
        if(buttonInvite.gameObject.activeInHierarchy && HaveSendInvitationRecently)
        {
            buttonInvite.IsEnabled = false;
            buttonInvite.colorType = ColorType.ButtonDisable;
        }
    }
}
