/*
 * Runs the first load scene. The base start screen runs first, then asset bundles download and the
 * banners are shown. Pressing continue on the banners decides whether the user id must be
 * validated before the game reloads. If the stored user id is invalid and a network or platform id
 * exists, a validation service runs first, and on success its returned id is stored. Otherwise the
 * game reloads at once.
 */
using UnityEngine;

public class FirstLoadScene : StartScreenBase
{
    [SerializeField] private BannerController banners;

    DragonSessionInformation SessionInformation { get { return DragonSessionInformation.Instance; } }

    protected override void Start()
    {
        base.Start();
        banners.onContinueDelegate += CheckTutorialState;
        banners.Initialize(loadingLabel);

        // It prevents a show being enqueued
        // when there is no longer any active dialog and then showing when it's unexpected.
        GameObject.FindObjectOfType<LoadingScreenTooltipManager>().IgnoreNextTooltipChange();
    }

    protected override void StartScreen()
    {
        base.StartScreen();
        DownloadAssetBundels();
    }

    protected override void OnFinishDownloadAssetBundles()
    {
        banners.Show();
    }

    void CheckTutorialState()
    {
        string netId = SessionInformation.GameNetworkId.NetworkId;
        string brainId = RalratiaManager.Instance.Platform.GetUUID();

        // Example: an invalid user id with an empty network id but a non-empty platform UUID still
        // starts validation. An invalid id with both ids empty goes straight to LoadNextLevel.
        if (!Helpers.IsValidUserId(SessionInformation.UserId) && (netId != string.Empty || brainId != string.Empty))
        {
            StartValidateIdService();            
        }
        else
        {
            LoadNextLevel();
        }
    }

    private void StartValidateIdService()
    {
        ValidateUserIdService validateIdService = new ValidateUserIdService();
        validateIdService.SucceededEvent += ServiceSuccess;
        validateIdService.FailedEvent += ServiceFiled;
        validateIdService.StartService(this);
    }

    private void ServiceSuccess(ServiceBase service)
    {
        string userId = (service as ValidateUserIdService).UserId;
        SessionInformation.SetUserId(userId);
        LoadNextLevel();
    }

    /// <summary>
    /// On failure both handlers are detached and LoadNextLevel is not called.
    /// </summary>
    private void ServiceFiled(ServiceBase service)
    {
        service.SucceededEvent -= ServiceSuccess;
        service.FailedEvent -= ServiceFiled;                
    }

    void LoadNextLevel()
    {
        // The flag is set before ReloadGame so the reload sees the first load scene as done.
        LevelLoader.Instance.HasLoadedFirstLoadScene = true;
        DragonLevelLoader.Instance.ReloadGame();
    }
}
