/// <summary>
/// Overrides TrackEvent to run the base tracking first, then call tracker.Welcome.
/// </summary>
public class WaitToTouchForWelcome : TutorialStepWaitToTouch
{
    protected override void TrackEvent ()
    {
        base.TrackEvent ();
        tracker.Welcome();
    }
}
