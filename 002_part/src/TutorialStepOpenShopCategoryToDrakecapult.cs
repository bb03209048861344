/// <summary>
/// Runs the base EndStep, then calls tracker.OpenShopCategoryToBuyDrakecapult when the step ends.
/// </summary>
public class TutorialStepOpenShopCategoryToDrakecapult : TutorialStepOpenShopCategory
{
    protected override void EndStep ()
    {
        base.EndStep ();      
        tracker.OpenShopCategoryToBuyDrakecapult ();
    }
}
