using UnityEngine;

/// <summary>
/// UI for the player's own kingdom, backed by the full LocatorForUI.
/// </summary>
public class DragonUIForMyKingdom : DragonUIForMyKingdomBase
{

    private const string FINAL_TUTORIAL_MESSAGE_KEY = "TUTORIAL_FINAL_FAIRY_MESSAGE";

    [SerializeField]
    private UIMessageFairy MessageFairy;

    [SerializeField]
    private LocatorForUI serviceLocator;

    /// <summary>
    /// Base setup runs first. Then the raid history inbox and the egg-stolen manager are fetched
    /// from the locator, which creates them if needed, and activated; the raids on the kingdom
    /// that the player has not been told about are shown.
    /// </summary>
    protected override void InitializeMessage()
    {
        base.InitializeMessage();
        ServiceLocator.GetService<UIRaidHistoryInbox>().gameObject.SetActive(true);
        ServiceLocator.GetService<DragonUIMessageEggStolenManager>().gameObject.SetActive(true);
        if (DragonSessionInformation.Instance.RaidHistory.unnotifiedFields.Count > 0)
        {
            ServiceLocator.GetService<UIRecentEnemyAttacks>().IsVisible = true;
        }
    }

    /// <summary>
    /// Every call creates a new fairy message under this UI. Earlier ones are neither kept nor
    /// destroyed here.
    /// </summary>
    public void ShowFinalMessageOfTutorial()
    {
        var msgFairy = Instantiate(MessageFairy) as UIMessageFairy;
        msgFairy.gameObject.SetActive(true);
        msgFairy.transform.parent = transform;

        msgFairy.Setup(FINAL_TUTORIAL_MESSAGE_KEY, PositionOfMessage.Default);

        msgFairy.ShowImmediately();
    }

    public void OpenRaidHistoryInbox()
    {
        var raidHistoryInbox = ServiceLocator.GetService<UIRaidHistoryInbox>();
        raidHistoryInbox.IsVisible = true;
    }

    public override IServiceLocator ServiceLocator
    {
        get
        {
            return serviceLocator;
        }
    }
}
