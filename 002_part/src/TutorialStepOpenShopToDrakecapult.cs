/// <summary>
/// When ending, runs the base EndStep logic first, then calls tracker.OpenShopToBuyDrakecapult.
/// </summary>
public class TutorialStepOpenShopToDrakecapult : TutorialStepOpenShop
{
    protected override void EndStep ()
    {
        base.EndStep ();      
        tracker.OpenShopToBuyDrakecapult ();
    }
}
