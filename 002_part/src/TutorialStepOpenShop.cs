using UnityEngine;

/// <summary>
/// Ends once the player has opened the shop.
/// </summary>
public class TutorialStepOpenShop : TutorialStepWithDelayAtEnd
{
	public override void StartStep(System.Action EndCallback)
	{
		base.StartStep(EndCallback);
		uiTutorialStept.SetStep(stepName, sequence);
	}

	void Update()
	{
		// isActive stops a second end while the delay at end keeps Update running.
		if (Locator.UIForMyTown.Shop.IsVisible && isActive)
		{
			EndStep();
			isActive = false;
		}
	}
}
