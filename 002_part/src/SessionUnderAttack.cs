/*
 * Handles a session under attack. It shows a countdown message, created from a Resources prefab on
 * first use. When the countdown reaches zero it hides the message and calls the delegate that
 * retries starting the session. UpdateTime must be called repeatedly for the countdown to advance.
 */
using System;
using UnityEngine;

public class SessionUnderAttack
{
    private UIMessageUnderAttack messageUnderAttack;
    private Action tryStartSessionDelegate;

    private float timeLeft;
    private bool IsActive;

    public bool IsUnderAttack(SessionStateContainer sessionState, Action tryStartSessionDelegate)
    {
        if (sessionState.underAttack)
        {
            this.tryStartSessionDelegate = tryStartSessionDelegate;
            LoadMessage();
            ShowMessage(sessionState);
        }

        return sessionState.underAttack;
    }

    private void ShowMessage(SessionStateContainer sessionState)
    {
        messageUnderAttack.IsVisible = true;
        // The deadline is stored as an absolute realtimeSinceStartup value. With a 300 second
        // limit, an attack 120 seconds in and 10 seconds since startup, timeLeft becomes 190.
        timeLeft = ServerSettings.Instance.TimeRaidLimitInSeconds - sessionState.timeOfTheAttack;
        timeLeft += Time.realtimeSinceStartup;
        IsActive = true;
    }


    private void LoadMessage()
    {
        if (messageUnderAttack == null)
        {
            GameObject prefabMessage = Resources.Load("UIMessageUnderAttack") as GameObject;
            GameObject message = GameObject.Instantiate(prefabMessage) as GameObject;
            messageUnderAttack = message.GetComponent<UIMessageUnderAttack>();
        }
    }

    public void UpdateTime()
    {
        if (IsActive)
        {
            // The cast truncates toward zero, so the retry fires once less than one second
            // remains.
            int timeLeft = (int)(this.timeLeft - Time.realtimeSinceStartup);
            if (timeLeft <= 0)
            {
                TryStartSession();
            }
            messageUnderAttack.SetTime(timeLeft);
        }
    }

    private void TryStartSession()
    {
        IsActive = false;
        messageUnderAttack.IsVisible = false;
        tryStartSessionDelegate.Invoke();
    }


}
