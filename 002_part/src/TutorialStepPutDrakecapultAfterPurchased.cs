/// <summary>
/// Finishes the base step's end logic first, then calls tracker.PutDrakecapultAfterPurchased
/// afterward.
/// </summary>
public class TutorialStepPutDrakecapultAfterPurchased : TutorialStepCreatePlaceableAfterPurchase
{
    protected override void EndStep ()
    {
        base.EndStep ();      
        tracker.PutDrakecapultAfterPurchased ();
    }

}
