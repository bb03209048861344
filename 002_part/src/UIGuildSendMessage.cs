/*
 * Guild message tab that sends the text field's contents through GuildSendMessageService and shows
 * a success or error pop-up. Each send shows a blocking overlay and starts a 4-second timeout
 * coroutine. Whichever of success, failure or timeout comes first ends the wait, unsubscribes from
 * the service and shows the result; success also clears the text.
 */
using System.Collections;
using UnityEngine;

public class UIGuildSendMessage : UIGuildTabContent
{
    private const string GUILD_SEND_MESSAGE_KEY = "GUILD_SEND_MESSAGE_TEXT";
    private const float SECONDS_TO_WAIT_FOR_SERVER_RESPONSE = 4f; // s

	[SerializeField] private UIButtonBase sendButton;
	[SerializeField] private UITextfieldValidatorForGuildDescription mailText;
	[SerializeField] private UIFlexibleContainer textBg;
    GuildSendMessageService sendMessageService;
    private bool isWaitingForServerResponse;
    private IEnumerator waitCoroutine;
    
    void Awake ()
    {
		mailText.LocalizationForValidation = GUILD_SEND_MESSAGE_KEY;
		mailText.Reset ();

        // The button starts hidden, and Update shows it each frame only while the text is valid.
        sendButton.Hide(true);

        if (sendButton)
        {
            sendButton.Pressed += OnSendButtonPressed;
        }
        // An iterator is stored up front so StopCoroutine always has a value;
        // StartWaitForServerResponse replaces it on each send.
        waitCoroutine = StopWaitForServerAfterTimeout();
        sendMessageService = new GuildSendMessageService();
		mailText.SetCommitDelegate (OnTextfieldCommited);
    }

	void OnTextfieldCommited (IKeyFocusable control)
	{
		mailText.LostFocus();
	}
	
	void Update ()
	{
        sendButton.Hide(!mailText.IsTextfieldValid);
	}

    void OnSendButtonPressed(IPressable button)
    {
        CallService();
    }

    private void CallService()
    {
        sendMessageService.StartService(this, mailText.text);
        // These handlers are removed on success, on failure and on timeout, so a finished send
        // leaves no subscription behind.
        sendMessageService.SucceededEvent += OnServiceSucceeded;
        sendMessageService.FailedEvent += OnServiceFailed;
        StartWaitForServerResponse();
    }

    void OnServiceSucceeded(ServiceBase baseService)
    {
        StopCoroutine(waitCoroutine);
        UnSetServiceDelegates();
        isWaitingForServerResponse = false;
        ShowMessageSentPopUp(true);
		mailText.Reset();
    }

    void OnServiceFailed(ServiceBase baseService)
    {
        StopCoroutine(waitCoroutine);
        UnSetServiceDelegates();
        isWaitingForServerResponse = false;
        ShowMessageSentPopUp(false);
    }

    void UnSetServiceDelegates()
    {
        sendMessageService.FailedEvent -= OnServiceFailed;
        sendMessageService.SucceededEvent -= OnServiceSucceeded;
    }

	void StartWaitForServerResponse()
	{
		Locator.BlockingLoadingOverlay.IsVisible = true;
        isWaitingForServerResponse = true;
        waitCoroutine = StopWaitForServerAfterTimeout();
        StartCoroutine(waitCoroutine);
    }

    IEnumerator StopWaitForServerAfterTimeout()
    {
        yield return new WaitForSeconds(SECONDS_TO_WAIT_FOR_SERVER_RESPONSE);
        // If success or failure already ran, the flag is false and the timeout does nothing.
        if (isWaitingForServerResponse)
        {
            UnSetServiceDelegates();
            isWaitingForServerResponse = false;
            ShowMessageSentPopUp(false);
        }
    }

    void ShowMessageSentPopUp(bool wasSuccessful)
    {
        // Hides the overlay shown by StartWaitForServerResponse before showing the result.
        Locator.BlockingLoadingOverlay.IsVisible = false;
        var data = wasSuccessful ? CommonMessages.SceneInstance.GuildMessageSentSucess
                                 : CommonMessages.SceneInstance.GuildMessageSendingError;
        Locator.PopUp.Show(data);
    }
}
