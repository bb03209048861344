// The player of the tutorial, for the start as a new device: does what each step's panel asks, a
// little while after the step has shown, as a person would.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TutorialPlayer
{
    private const string PlayerName = "Rowena";

    private static TutorialStep step;
    private static int stepFrames;
    private static bool finalMessageSeen;

    /// <summary>Called once a frame: logs each step's panel when it shows, then plays the step.</summary>
    public static void Observe()
    {
        TutorialStep current = Array.Find(UnityEngine.Object.FindObjectsOfType<TutorialStep>(), s => s.gameObject.activeInHierarchy);
        if (current != step)
        {
            step = current;
            stepFrames = 0;
        }
        if (step == null)
        {
            ObserveFinalMessage();
            return;
        }
        stepFrames++;
        if (stepFrames == 2)
        {
            UILabel fairy = GameScenes.Get<UILabel>(UnityEngine.Object.FindObjectOfType<UITutorial>(), "fairyMessage");
            Debug.Log("[host] tutorial step " + step.name + ", the fairy says " + (fairy.gameObject.activeSelf ? fairy.Text : "nothing"));
        }
        if (stepFrames == 20)
        {
            Play(step);
        }
        if (stepFrames == 21)
        {
            Input.SetTouches();
        }
        if (stepFrames == 30 && step is TutorialStepSelectRider)
        {
            UIMessageSelectRider riders = UnityEngine.Object.FindObjectOfType<UIMessageSelectRider>();
            Debug.Log("[player] picks the Earth rider");
            GameScenes.Get<List<UIRiderButton>>(riders, "riderButtons").Find(r => r.family == DragonFamily.Earth).button.Press();
            GameScenes.Get<UIButtonBase>(GameScenes.Get<UISelectRider>(riders, "selectRider"), "okButton").Press();
        }
        if (stepFrames == 32 && step is TutorialStepSelectRider)
        {
            UIPopUp confirmation = Array.Find(UnityEngine.Object.FindObjectsOfType<UIPopUp>(), p => p.IsVisible);
            Debug.Log("[player] confirms the rider");
            GameScenes.Get<UIButtonText>(confirmation, "acceptButton").Press();
        }
    }

    /// <summary>My Kingdom after the tutorial: the fairy's last message, to the player named in the session.</summary>
    private static void ObserveFinalMessage()
    {
        UIMessageFairy message = Array.Find(UnityEngine.Object.FindObjectsOfType<UIMessageFairy>(),
            m => GameScenes.Get<UILabel>(m, "messageLabel").LocalizationKey.Length > 0);
        if (!finalMessageSeen && message != null)
        {
            finalMessageSeen = true;
            Debug.Log("[host] the fairy's last message " + GameScenes.Get<UILabel>(message, "messageLabel").LocalizationKey
                + " to " + DragonSessionInformation.Instance.UserName + " (" + DragonSessionInformation.Instance.UserId + ")");
        }
    }

    private static void Play(TutorialStep current)
    {
        UIMessageLogin login = UnityEngine.Object.FindObjectOfType<UIMessageLogin>();
        if (login != null && login.IsVisible)
        {
            Debug.Log("[player] gives the name " + PlayerName);
            int insertionPoint = PlayerName.Length;
            GameScenes.Get<UITextField>(login, "nameField").SetInputText(PlayerName, ref insertionPoint);
            GameScenes.Get<UIButtonBase>(login, "continueButton").Press();
        }
        if (current is TutorialStepWaitToTouch)
        {
            Debug.Log("[player] taps the screen");
            Input.SetTouches(new Touch(0, new Vector2(100, 100), TouchPhase.Began));
        }
        else if (current.name == "GoToRaid")
        {
            Debug.Log("[player] presses the raid window's button");
            UIRaidPvP raid = UnityEngine.Object.FindObjectOfType<UIGoToRaidWindow>().GetComponentInChildren<UIRaidPvP>();
            GameScenes.Get<UIButtonBase>(raid, "findMatchButton").Press();
        }
        else if (current is TutorialStepButtonPress)
        {
            Debug.Log("[player] presses the fairy's button");
            GameScenes.Get<UIButtonBase>(UnityEngine.Object.FindObjectOfType<UITutorial>(), "fairyMessageButton").Press();
        }
    }
}
