/// <summary>
/// Ends the step through the base class first, then calls
/// tracker.CreateDrakecapultUnderConstruction.
/// </summary>
public class TutorialStepCreateDrakecapultUnderConstruction : TutorialStepCreateBuildingUnderConstruction
{
    protected override void EndStep ()
    {
        base.EndStep ();      
        tracker.CreateDrakecapultUnderConstruction ();
    }
}
