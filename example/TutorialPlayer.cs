// The player of the tutorial, for the start as a new device: does what each step's panel asks, a
// little while after the step has shown, as a person would.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the tutorial as a new player would, driven by Observe being called once a frame. The first
/// active TutorialStep is taken as the current step, and a frame counter restarts whenever that
/// step changes. The fairy's text is logged on the step's second frame and the step's first action
/// runs on frame 20. Later frames of the same step add follow-up actions. Static fields carry state
/// across frames: a tap made on one frame is lifted on the next, and a countdown presses the raid
/// window's find-match button a few frames after the fairy's button. Once no step is active, the
/// fairy's last message is logged a single time.
/// </summary>
public static class TutorialPlayer
{
    private const string PlayerName = "Rowena";

    /// <summary>
    /// The step seen on the previous call; a different step, or null, restarts stepFrames at 0.
    /// </summary>
    private static TutorialStep step;
    private static int stepFrames;
    private static bool finalMessageSeen;
    /// <summary>
    /// Set by Tap so that the next call lifts the finger, which makes every tap last exactly one
    /// frame.
    /// </summary>
    private static bool touching;
    /// <summary>
    /// Calls left until the find-match press, where 0 means none is pending; it is set to 5 and
    /// counted down at the start of each call.
    /// </summary>
    private static int findMatchIn;

    /// <summary>Called once a frame: logs each step's panel when it shows, then plays the step.</summary>
    public static void Observe()
    {
        // The finger is lifted before anything this frame can tap again.
        if (touching)
        {
            touching = false;
            Input.SetTouches();
        }
        if (findMatchIn > 0 && --findMatchIn == 0)
        {
            Debug.Log("[player] presses the raid window's find-match button");
            UIGoToRaidWindow window = Locator.UIForMyTown.ServiceLocator.GetService<UIGoToRaidWindow>();
            GameScenes.Get<UIButtonBase>(window.GetComponentInChildren<UIRaidPvP>(), "findMatchButton").Press();
        }
        // Takes the first step whose object is active in the hierarchy, in the order
        // FindObjectsOfType returns them.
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
        // On the step's second frame the fairy's label text is logged, or "nothing" when the
        // label's object is inactive.
        if (stepFrames == 2)
        {
            UILabel fairy = GameScenes.Get<UILabel>(UnityEngine.Object.FindObjectOfType<UITutorial>(), "fairyMessage");
            Debug.Log("[host] tutorial step " + step.name + ", the fairy says " + (fairy.gameObject.activeSelf ? fairy.Text : "nothing"));
        }
        // Twenty frames is about two thirds of a second at the host's 30 frames a second; the
        // first action is played exactly once.
        if (stepFrames == 20)
        {
            Play(step);
        }
        if (stepFrames > 20)
        {
            PlayOn(step);
        }
    }

    /// <summary>My Kingdom after the tutorial: the fairy's last message, to the player named in the session.</summary>
    private static void ObserveFinalMessage()
    {
        // A fairy message counts only once its label has a non-empty localization key;
        // finalMessageSeen keeps this to one log line, although the check runs on every frame
        // without a step.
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
        // The name panel is answered on any step whenever it is visible, before the step's own
        // action.
        if (login != null && login.IsVisible)
        {
            Debug.Log("[player] gives the name " + PlayerName);
            // The caret goes after the last character of the six-letter name.
            int insertionPoint = PlayerName.Length;
            GameScenes.Get<UITextField>(login, "nameField").SetInputText(PlayerName, ref insertionPoint);
            GameScenes.Get<UIButtonBase>(login, "continueButton").Press();
        }
        if (current is TutorialStepWaitToTouch)
        {
            Debug.Log("[player] taps the screen");
            Tap(new Vector2(100, 100));
        }
        else if (current is TutorialStepOpenRideWindow)
        {
            Debug.Log("[player] presses the HUD's attack button");
            GameScenes.Get<UIButtonBase>(Locator.UIForMyTown.Hud, "attackButton").Press();
        }
        else if (current is TutorialStepTapToMap)
        {
            Debug.Log("[player] deploys the drake");
            PressUnit<UIHudDragonUnit>("UnitDragon-Drake");
            // Floor points are world coordinates that TapFloor turns into screen points through
            // the main camera.
            TapFloor(new Vector3(63, 0, 30));
        }
        else if (current is TutorialStepRideDragon2)
        {
            Debug.Log("[player] rides the drake");
            PressUnit<UIHudDragonUnit>("UnitDragon-Drake");
        }
        else if (current is TutorialStepDragonSpecialAttack1)
        {
            Debug.Log("[player] casts the drake's spell");
            Input.PressKey(KeyCode.Alpha2);
        }
        else if (current is TutorialStepSinglePlayerSpawnTroops)
        {
            Debug.Log("[player] places the pikemen");
            PressUnit<UIHudTroopUnit>("UnitTroop-Pikeman");
            TapFloor(new Vector3(9, 0, 9));
        }
        else if (current is TutorialStepSinglePlayerSpawnDragon)
        {
            Debug.Log("[player] deploys a drake");
            PressUnit<UIHudDragonUnit>("UnitDragon-Drake");
            TapFloor(new Vector3(57, 0, 27));
        }
        else if (current is TutorialStepButtonPress || current is TutorialStepSinglePlayerPressButtonDragon || current is TutorialStepSinglePlayerRetunButtonPress)
        {
            // These three step kinds all wait for the fairy's button and are answered the same
            // way.
            PressFairyButton();
        }
    }

    /// <summary>What a step asks after its first action: the raid window's steps, more pikemen, the spell's key let go.</summary>
    private static void PlayOn(TutorialStep current)
    {
        // On frame 25 the fairy's button is pressed, five frames after the attack button.
        // Find-match then follows five calls later, which is frame 30 if the step is unchanged.
        if (current is TutorialStepOpenRideWindow && stepFrames == 25)
        {
            PressFairyButton();
            findMatchIn = 5;
        }
        // Alpha2 went down on frame 20 and comes up on frame 21, so the key press lasts one frame.
        if (current is TutorialStepDragonSpecialAttack1 && stepFrames == 21)
        {
            Input.ReleaseKey(KeyCode.Alpha2);
        }
        // Two more pikemen follow the one placed at (9, 9) on frame 20: one at (9, 12) on frame 25
        // and one at (12, 9) on frame 30.
        if (current is TutorialStepSinglePlayerSpawnTroops && (stepFrames == 25 || stepFrames == 30))
        {
            TapFloor(new Vector3(stepFrames == 25 ? 9 : 12, 0, stepFrames == 25 ? 12 : 9));
        }
        if (current is TutorialStepSelectRider && stepFrames == 30)
        {
            UIMessageSelectRider riders = UnityEngine.Object.FindObjectOfType<UIMessageSelectRider>();
            Debug.Log("[player] picks the Earth rider");
            // The rider list is read by field name, and the button whose family is Earth is
            // pressed before OK.
            GameScenes.Get<List<UIRiderButton>>(riders, "riderButtons").Find(r => r.family == DragonFamily.Earth).button.Press();
            GameScenes.Get<UIButtonBase>(GameScenes.Get<UISelectRider>(riders, "selectRider"), "okButton").Press();
        }
        if (current is TutorialStepSelectRider && stepFrames == 32)
        {
            // Two frames after OK, the first visible pop-up is taken as the confirmation and its
            // accept button is pressed.
            UIPopUp confirmation = Array.Find(UnityEngine.Object.FindObjectsOfType<UIPopUp>(), p => p.IsVisible);
            Debug.Log("[player] confirms the rider");
            GameScenes.Get<UIButtonText>(confirmation, "acceptButton").Press();
        }
    }

    private static void PressFairyButton()
    {
        Debug.Log("[player] presses the fairy's button");
        GameScenes.Get<UIButtonBase>(UnityEngine.Object.FindObjectOfType<UITutorial>(), "fairyMessageButton").Press();
    }

    /// <summary>A unit of the raid's attack bar.</summary>
    private static void PressUnit<T>(string name) where T : UIHudAttackUnit
    {
        // The unit is matched by object name, and its button is read by field name.
        T unit = Array.Find(UnityEngine.Object.FindObjectsOfType<T>(), u => u.name == name);
        GameScenes.Get<UIButtonBase>(unit, "button").Press();
    }

    /// <summary>A finger on the screen where the raid's camera sees the point of the floor, lifted the next frame.</summary>
    private static void TapFloor(Vector3 floorPoint)
    {
        // Only the screen x and y are kept; the depth is dropped.
        Vector3 screen = Camera.main.WorldToScreenPoint(floorPoint);
        Tap(new Vector2(screen.x, screen.y));
    }

    private static void Tap(Vector2 point)
    {
        // A single touch with id 0 in its Began phase, which is cleared on the next call.
        Input.SetTouches(new Touch(0, point, TouchPhase.Began));
        touching = true;
    }
}
