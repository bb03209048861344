using UnityEngine;

/// <summary>
/// Ends once the player has picked the shop category that the step waits for.
/// </summary>
public class TutorialStepOpenShopCategory : TutorialStep
{
	[SerializeField]
	private ShopCategory category;

	private IShop Shop
	{
		get { return Locator.UIForMyTown.Shop; }
	}

	public override void StartStep(System.Action EndCallback)
	{
		base.StartStep(EndCallback);
		uiTutorialStept.SetStep(stepName, sequence);
		Shop.CategorySelected += OnCategorySelected;
	}

	void OnCategorySelected(ShopCategory selected)
	{
		if (selected == category)
		{
			EndStep();
		}
	}

	protected override void EndStep()
	{
		Shop.CategorySelected -= OnCategorySelected;
		base.EndStep();
	}
}
