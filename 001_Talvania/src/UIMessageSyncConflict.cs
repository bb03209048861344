/*
 * Fills two columns of labels from a SyncConflictContainer and answers through a callback with the
 * picked profile's id. Show stores the callback and both ids, copies each profile's name, xp and
 * honor into its column, and only then activates the object. The two button handlers are
 * subscribed in Awake and removed in OnDestroy; each passes the id it stands for to the stored
 * callback. Show must run before either button is pressed, because the callback and ids are set
 * only there. Nothing here hides the window after a pick.
 */
using System;
using UnityEngine;

/// <summary>
/// The player's progress is saved under two accounts (the gaming network's and this device's). The
/// window shows both and the player picks the one to keep.
/// </summary>
public class UIMessageSyncConflict : MonoBehaviour
{
    [SerializeField]
    private UILabel cloudNameLabel;
    [SerializeField]
    private UILabel cloudXpLabel;
    [SerializeField]
    private UILabel cloudHonorLabel;
    [SerializeField]
    private UILabel localNameLabel;
    [SerializeField]
    private UILabel localXpLabel;
    [SerializeField]
    private UILabel localHonorLabel;
    [SerializeField]
    private UIButtonBase cloudProfileButton;
    [SerializeField]
    private UIButtonBase localProfileButton;

    /// <summary>
    /// Set only by Show; each profile button invokes it directly.
    /// </summary>
    private Action<string> onSelectTalvaniaId;
    private string cloudTalvaniaId;
    private string localTalvaniaId;

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    private void Awake()
    {
        cloudProfileButton.Pressed += OnCloudProfileButtonPressed;
        localProfileButton.Pressed += OnLocalProfileButtonPressed;
    }

    private void OnDestroy()
    {
        cloudProfileButton.Pressed -= OnCloudProfileButtonPressed;
        localProfileButton.Pressed -= OnLocalProfileButtonPressed;
    }

    /// <summary>
    /// The profile the player picks is answered with its talvania id.
    /// </summary>
    public void Show(SyncConflictContainer container, Action<string> onSelectTalvaniaId)
    {
        this.onSelectTalvaniaId = onSelectTalvaniaId;
        // The profile found by network id fills the cloud column, the one found by talvania id the
        // local column.
        SyncConflictProfileContainer cloudProfile = container.profileBasedOnNetworkId;
        SyncConflictProfileContainer localProfile = container.profileBasedOnTalvaniaId;
        // Only the ids are kept, so a later Show replaces what the buttons answer with.
        cloudTalvaniaId = cloudProfile.TalvaniaId;
        localTalvaniaId = localProfile.TalvaniaId;
        cloudNameLabel.Text = cloudProfile.UserName;
        cloudXpLabel.Text = UITools.GetReadableNumber(cloudProfile.Xp);
        cloudHonorLabel.Text = UITools.GetReadableNumber(cloudProfile.Honor);
        localNameLabel.Text = localProfile.UserName;
        localXpLabel.Text = UITools.GetReadableNumber(localProfile.Xp);
        localHonorLabel.Text = UITools.GetReadableNumber(localProfile.Honor);
        IsVisible = true;
    }

    private void OnCloudProfileButtonPressed(IPressable button)
    {
        onSelectTalvaniaId(cloudTalvaniaId);
    }

    private void OnLocalProfileButtonPressed(IPressable button)
    {
        onSelectTalvaniaId(localTalvaniaId);
    }
}
