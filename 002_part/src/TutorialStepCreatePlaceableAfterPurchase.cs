using UnityEngine;

/// <summary>
/// Ends once the building picked in the shop waits to be placed in the kingdom, that is, once its
/// PlaceAfterPurchaseHelper has been created.
/// </summary>
public class TutorialStepCreatePlaceableAfterPurchase : TutorialStepWithDelayAtEnd
{
	public override void StartStep(System.Action EndCallback)
	{
		base.StartStep(EndCallback);
		uiTutorialStept.SetStep(stepName, sequence);
	}

	void Update()
	{
		if (isActive && FindObjectOfType<PlaceAfterPurchaseHelper>() != null)
		{
			EndStep();
			isActive = false;
		}
	}
}
